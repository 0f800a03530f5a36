namespace Dorlalix.P5.Silverlight.Controls.Animations
{
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using System.Xml;

	using Dorlalix.P5.Silverlight.Controls.ChartHolder;

	/// <summary>
	/// Represents collection of the serie label animations.
	/// </summary>
	public class ChartSerieLabelAnimationsCollection : ChartAnimationsCollectionBase
	{
		#region Fields

		/// <summary>
		/// The collection exposes this name lower-cased through ElementName.
		/// </summary>
		private const string XML_SERIE_LABEL = "DiagramLabelAnimation";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public ChartSerieLabelAnimationsCollection()
			: base()
		{
		}

		#region Internal constructors

		/// <summary>
		/// Reader constructor.
		/// </summary>
		/// <param name="reader">XmlReader instance to take data from.</param>
		public ChartSerieLabelAnimationsCollection(XmlReader reader)
			: this()
		{
			// Initialize runs after both base() and this() have finished, so the overridden
			// ElementName and CreateAnimation are in effect while the reader is consumed.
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
			// The base collection decides when this is called. This override only chooses the
			// concrete animation type.
			return new ChartSerieLabelAnimation(reader);
		}

		/// <summary>
		/// Gets serie label animation root element name.
		/// </summary>
		protected override string ElementName
		{
			// The result is "diagramlabelanimation". The plot-area collection returns its name
			// with its original casing instead.
			get { return XML_SERIE_LABEL.ToLower(); }
		}

		#endregion
	}
}
