namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System;
	using System.Xml;
	using BusinessObjects;

	/// <summary>
	/// Represents animation collection for chart axis.
	/// </summary>
	public class ChartAxisAnimationsCollection : ChartAnimationsCollectionBase
	{
		#region ChartAxisAnimationsCollection constants

		private const string XML_AXIS_ANIMATION = "AxisAnimation";
		private const string XML_AXIS_TYPE = "For";

		#endregion ChartAxisAnimationsCollection

		/// <summary>
		/// Gets or sets chart axis
		/// </summary>
		public ChartAxis Axis { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ChartAxisAnimationsCollection"/> class. 
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/></param>
		/// <param name="axis">Chart axis</param>
		public ChartAxisAnimationsCollection(XmlReader reader, ChartAxis axis)
		{
			Axis = axis;
			this.Initialize(reader);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChartAxisAnimationsCollection"/> class. 
		/// </summary>
		/// <param name="axis">Chart axis</param>
		public ChartAxisAnimationsCollection(ChartAxis axis)
		{
			Axis = axis;
		}

		/// <summary>
		/// Initialize chart axis animations collection.
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/></param>
		protected override void Initialize(XmlReader reader)
		{
			base.Initialize(reader);
		}

		/// <summary>
		/// Create chart animation
		/// </summary>
		/// <param name="reader"><see cref="XmlReader"/></param>
		/// <returns>Instanse of <see cref="ChartAxisAnimation"/></returns>
		protected override ChartAnimationBase CreateAnimation(XmlReader reader)
		{
			// AxisType is set only after the reader constructor returns, so it is not available
			// while the attributes are read.
			return new ChartAxisAnimation(reader) { AxisType = this.Axis.AxisType };
			
		}

		/// <summary>
		/// Gets animation element name.
		/// </summary>
		protected override string ElementName
		{
			get { return XML_AXIS_ANIMATION.ToLower(); }
		}
	}
}
