/*
 * Holds a chart legend: a list of legend items for callers to fill, plus Bounds taken from the
 * legend's Canvas the same way the caption and legend item do.
 */
namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media.Animation;

	using Dorlalix.P5.Silverlight.Controls.Animations;

	using System.Xml.Linq;

	/// <summary>
	/// Содержит параметры легенды графика.
	/// </summary>
	public class ChartLegend : ChartObjectBase
	{
		#region Properties

		/// <summary>
		/// Элементы легенды.
		/// </summary>
		public List<ChartLegendItem> Items { get; private set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="frameworkElement"><see cref="FrameworkElement"/></param>
		/// <param name="nodeElement">Элемент в XML</param>
		public ChartLegend(FrameworkElement frameworkElement, XElement nodeElement)
			: base(frameworkElement, nodeElement)
		{
			// Created before the Canvas check, so Items exists even when the element is not a
			// Canvas.
			Items = new List<ChartLegendItem>();

			if (frameworkElement is Canvas)
			{
				var canvas = (Canvas)frameworkElement;
				// Larger of actual and declared size per axis, with NaN as 0; before layout
				// ActualHeight is 0, so a declared Height of 30 gives 30.
				Bounds = new Rect(0, 0, Math.Max(double.IsNaN(canvas.ActualWidth) ? 0 : canvas.ActualWidth, double.IsNaN(canvas.Width) ? 0 : canvas.Width),
					Math.Max(double.IsNaN(canvas.ActualHeight) ? 0 : canvas.ActualHeight, double.IsNaN(canvas.Height) ? 0 : canvas.Height));
			}
		}


		#endregion
	}
}
