namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System;
	using System.Linq;
	using System.Xml.Linq;
	using System.Windows;

	using System.Windows.Controls;

	/// <summary>
	/// Представляет объект, отражающий подпись оси.
	/// </summary>
	public class ChartAxisCaption : ChartObjectBase
	{
		/// <summary>
		/// Инициализация подписи.
		/// </summary>
		private void Init()
		{
			// Only a Canvas gets measured; any other element keeps the default Bounds.
			if (FrameworkElement is Canvas)
			{
				var caption = (Canvas)FrameworkElement;
				// Each side uses the larger of the rendered and the set size, with NaN (unset)
				// read as 0, so a caption with no layout pass yet and no explicit size gets 0.
				Bounds = new Rect(0, 0,
					Math.Max(double.IsNaN(caption.ActualWidth) ? 0 : caption.ActualWidth,
					double.IsNaN(caption.Width) ? 0 : caption.Width),
					Math.Max(double.IsNaN(caption.ActualHeight) ? 0 : caption.ActualHeight,
					double.IsNaN(caption.Height) ? 0 : caption.Height));
			}
		}

		/// <summary>
		/// Возвращает тип оси.
		/// </summary>
		public AxisTypes AxisType { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartAxisCaption"/>.
		/// </summary>
		/// <param name="frameworkElement">Элемент осевой подписи диаграммы.</param>
		/// <param name="nodeElement">XML представление элемента.</param>
		/// <param name="axisType">Тип оси.</param>
		public ChartAxisCaption(FrameworkElement frameworkElement, XElement nodeElement, AxisTypes axisType)
				: base(frameworkElement, nodeElement)
		{
			AxisType = axisType;
			// AxisType is set before Init, which leaves it free to use the axis type.
			Init();
		}
	}
}
