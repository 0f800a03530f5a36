namespace Dorlalix.P5.Silverlight.Controls.Animations
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    using Dorlalix.P5.Silverlight.Controls.ChartHolder;

    using System.Xml;

    /// <summary>
    /// Represents diagram caption animation.
    /// </summary>
    public class ChartDiagramCaptionAnimation : ChartAnimationBase
    {
        #region Constructors

        /// <summary>
        /// Parametrized constructor.
        /// </summary>
        public ChartDiagramCaptionAnimation(int beginTime, int duration, ChartEffectAnimation animationType)
            : base(beginTime, duration, animationType)
        {
        }

        /// <summary>
        /// Reader constructor.
        /// </summary>
        /// <param name="reader">Xml reader object to take data from.</param>
        public ChartDiagramCaptionAnimation(XmlReader reader)
            : base()
        {
            // Read is called on a fully constructed object, after base() has run, so the override
            // in this class is the one used.
            this.Read(reader);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Apply current animation to efect manager.
        /// </summary>
        /// <param name="manager">Chart holder effect manager.</param>
        protected override void ApplyAnimation(ChartEffectManager manager)
        {
            // Passes the type, begin time and duration as read or given, without converting them.
            // Their units are whatever the constructor arguments or the XML supply.
            manager.AddDiagramCaptionAnimation(this.AnimationType, this.BeginTime, this.Duration);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Override base method to read xml node.
        /// </summary>
        /// <param name="reader">XmlReader instance to take data from.</param>
        protected override void Read(XmlReader reader)
        {
            base.Read(reader);
        }

        #endregion
    }
}
