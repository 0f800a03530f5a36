namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System;
	using System.Linq;
	using System.Xml.Linq;
	using System.Windows;

	using System.Windows.Controls;

	/// <summary>
	/// Представляет объект, примененный для хранения данных объекта типа "метка" на оси
	/// </summary>
	public class ChartAxisTextLabel : ChartObjectBase
	{
		/// <summary>
		/// Возвращает ось, на которой находится элемент
		/// </summary>
		public ChartAxis Axis { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartAxisTextLabel"/>
		/// </summary>
		/// <param name="frameworkElement">Элемент оси</param>
		/// <param name="nodeElement">XML представление элемента</param>
		public ChartAxisTextLabel(FrameworkElement frameworkElement, XElement nodeElement, ChartAxis axis)
			: base(frameworkElement, nodeElement)
		{
			Axis = axis;
			// Init runs after Axis is set and only measures a TextBlock.
			Init();
		}

		/// <summary>
		/// Выполняет инициализацию метки
		/// </summary>
		private void Init()
		{
			if (FrameworkElement is TextBlock)
			{
				var label = (TextBlock)FrameworkElement;
				// The position comes from the Canvas.Left and Canvas.Top attached values, so a
				// label not placed on a Canvas gets NaN coordinates. The size takes the larger of
				// the rendered and set values, with NaN read as 0.
				Bounds = new Rect(Canvas.GetLeft(label), Canvas.GetTop(label),
					Math.Max(double.IsNaN(label.ActualWidth) ? 0 : label.ActualWidth,
					double.IsNaN(label.Width) ? 0 : label.Width),
					Math.Max(double.IsNaN(label.ActualHeight) ? 0 : label.ActualHeight,
						double.IsNaN(label.Height) ? 0 : label.Height));
			}
		}
	}
}
