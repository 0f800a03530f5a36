namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System;
	using System.Linq;
	using System.Xml.Linq;
	using System.Windows;

	using System.Windows.Controls;

	/// <summary>
	/// Представляет рабочую область диаграммы
	/// </summary>
	public class ChartPlotArea : ChartObjectBase
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartPlotArea"/> 
		/// </summary>
		/// <param name="element">Рабочая область диаграммы</param>
		/// <param name="node">XML представление элемента</param>
		public ChartPlotArea(FrameworkElement element, XElement node)
			: base(element, node)
		{
			// Bounds start at the origin and take the larger of the set and the rendered size,
			// with NaN read as 0. For example, Width NaN and ActualWidth 320 give a width of 320.
			if (element is Canvas)
				Bounds = new Rect(0, 0,
					Math.Max(double.IsNaN(element.Width) ? 0 : element.Width,
						double.IsNaN(element.ActualWidth) ? 0 : element.ActualWidth),
					Math.Max(double.IsNaN(element.Height) ? 0 : element.Height,
						double.IsNaN(element.ActualHeight) ? 0 : element.ActualHeight));
		}
	}
}
