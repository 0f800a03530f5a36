namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;

	using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;

	using System.Xml;

	/// <summary>
	/// Represents axis animation.
	/// </summary>
	public class ChartAxisAnimation : ChartAnimationBase
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public ChartAxisAnimation()
			: base()
		{
		}

		/// <summary>
		/// Reader constructor.
		/// </summary>
		/// <param name="reader">Xml reader object to take animation data from.</param>
		public ChartAxisAnimation(XmlReader reader)
			: base()
		{
			// Neither constructor assigns AxisType.
			this.Read(reader);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Apply current animation to chart efect manager.
		/// </summary>
		/// <param name="manager">Chart effect manager instance.</param>
		protected override void ApplyAnimation(ChartEffectManager manager)
		{
			// AxisType holds the default enum value unless a caller has set it before this runs.
			manager.AddAxisAnimation(this.AxisType, this.AnimationType, this.BeginTime, this.Duration);
		}

		#endregion

		#region Properties

		public Dorlalix.P5.Silverlight.Controls.BusinessObjects.AxisTypes AxisType { get; set; }

		#endregion
	}
}
