namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System.Xml;

	using Dorlalix.P5.Silverlight.Controls.BusinessObjects;

	/// <summary>
	/// Represents axes headers animations.
	/// </summary>
	public class ChartAxisHeaderAnimationsCollection : ChartAnimationsCollectionBase
	{
		#region Fields

		private const string XML_AXIS_HEADERS_ANIMATION = "AxisHeaderAnimation";

		private const string XML_AXIS_TYPE = "For";

		#endregion

		#region Properties

		/// <summary>
		/// Gets \ sets axis to which this animations are related to.
		/// </summary>
		public ChartAxis Axis { get; set; }

		#endregion

		#region Constructors

		#region Internal constructors

		/// <summary>
		/// Reader constructor.
		/// </summary>
		/// <param name="reader">XmlReader instance to take data to from.</param>
		/// <param name="axis">Axis to which this animation is related to.</param>
		public ChartAxisHeaderAnimationsCollection(XmlReader reader, ChartAxis axis)
			: base()
		{
			// Axis must be assigned before Initialize because CreateAnimation dereferences
			// this.Axis. A null axis makes animation creation throw NullReferenceException.
			this.Axis = axis;
			this.Initialize(reader);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="axis">Axis to which this animation is related to.</param>
		public ChartAxisHeaderAnimationsCollection(ChartAxis axis)
		{
			this.Axis = axis;
		}

		#endregion

		#endregion

		#region Overrides

		/// <summary>
		/// Initialize animations data by taking it from reader.
		/// </summary>
		/// <param name="reader">Xml reader object to take data from.</param>
		protected override void Initialize(XmlReader reader)
		{
            base.Initialize(reader);
		}

		/// <summary>
		/// Create appropriate animation instance.
		/// </summary>
		/// <param name="reader">Instance of the XmlReader to take data from.</param>
		/// <returns>Newly created animation instance.</returns>
		protected override ChartAnimationBase CreateAnimation(XmlReader reader)
		{
			ChartAxisHeaderAnimation animation = new ChartAxisHeaderAnimation(reader);
			// The axis type is copied when the animation is created. Assigning a different Axis
			// later does not change animations that already exist.
			animation.AxisType = this.Axis.AxisType;
			return animation;
		}

		/// <summary>
		/// Gets axis header animation root element name.
		/// </summary>
		protected override string ElementName
		{
			// The result is "axisheaderanimation".
			get { return XML_AXIS_HEADERS_ANIMATION.ToLower(); }
		}

		#endregion
	}
}
