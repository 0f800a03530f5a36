namespace Dorlalix.P5.Silverlight.Controls.Animations
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    using Dorlalix.P5.Silverlight.Controls.ChartHolder;
    
    using System.Xml;

    /// <summary>
    /// Represents series plot area animations collection.
    /// </summary>
    public class ChartPlotAreaAnimationsCollection : ChartAnimationsCollectionBase
    {
        #region Fields

        /// <summary>
        /// ElementName returns this constant with its casing unchanged. Several sibling collections
        /// lower-case theirs, so the casing here differs from theirs.
        /// </summary>
        private const string XML_ELEMENT_PLOTAREA_ANIMATION = "PlotAreaAnimation";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ChartPlotAreaAnimationsCollection()
            : base()
        {
        }

        #region Internal constructors

        /// <summary>
        /// Reader constructor.
        /// </summary>
        /// <param name="reader">XmlReader instance to take data from.</param>
        public ChartPlotAreaAnimationsCollection(XmlReader reader)
            : this()
        {
            // Initialize runs only after the base constructor has completed, so the virtual
            // ElementName and CreateAnimation overrides of this class are the ones that apply.
            this.Initialize(reader);
        }

        #endregion

        #endregion

        #region Overrides

        /// <summary>
        /// Create appropriate animation instance.
        /// </summary>
        /// <param name="reader">XmlReader instance to take data from.</param>
        /// <returns>Newly created animation instance.</returns>
        protected override ChartAnimationBase CreateAnimation(XmlReader reader)
        {
            // Each animation this collection creates is a ChartPlotAreaAnimation built from the
            // same reader.
            return new ChartPlotAreaAnimation(reader);
        }

        /// <summary>
        /// Gets plot area animation root element name.
        /// </summary>
        protected override string ElementName
        {
            // The result is "PlotAreaAnimation", not lower-cased.
            get { return XML_ELEMENT_PLOTAREA_ANIMATION; }
        }

        #endregion
    }
}
