namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System;
	using System.Linq;
	using System.Xml.Linq;
	using System.Windows;

	using System.Windows.Controls;
	using System.Windows.Shapes;

	/// <summary>
	/// Представляет объект, примененный для хранения данных объекта типа "ось" диаграммы
	/// </summary>
	public class ChartAxis : ChartObjectBase
	{
		private FrameworkElement m_Grid;

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartAxis"/>
		/// </summary>
		/// <param name="frameworkElement">Элемент рабочей области диаграммы</param>
		/// <param name="nodeElement">XML представление элемента</param>
		/// <param name="type">Тип оси</param>
		public ChartAxis(FrameworkElement frameworkElement, XElement nodeElement, AxisTypes type)
			: base(frameworkElement, nodeElement)
		{
			AxisType = type;
			// Both collections get this axis as their owner, so they are created in the
			// constructor and are never null.
			Labels = new ChartAxisLabelsCollection(this);
			Headers = new ChartAxisTextLabelssCollection(this);

			if (frameworkElement is Line)
			{
				var line = (Line)frameworkElement;
				// A Rect built from two points normalizes itself, so a line drawn right to left or
				// bottom to top still gives a positive width and height.
				Bounds = new Rect(new Point(line.X1, line.Y1), new Point(line.X2, line.Y2));
			}
		}

		/// <summary>
		/// Возвращет и задает тип оси
		/// </summary>
		public AxisTypes AxisType { get; private set; }

		/// <summary>
		/// Возвращает и задает коллекцию меток оси
		/// </summary>
		public ChartAxisLabelsCollection Labels { get; private set; }

		/// <summary>
		/// Возвращет и задает коллекцию заголовков на оси
		/// </summary>
		public ChartAxisTextLabelssCollection Headers { get; private set; }

		/// <summary>
		/// Возвращет и задает заголовок оси
		/// </summary>
		public ChartAxisCaption Caption { get; set; }

		/// <summary>
		/// Возвращает и задает сетку оси
		/// </summary>
		public FrameworkElement Grid
		{
			get{ return m_Grid; }
			set
			{
				m_Grid = value;
				if (value != null)
				{
					// The Rect starts at the grid's left/top point and takes its width and height
					// as its size. A grid at (10,10) of size 100x50 gives a Rect from (10,10)
					// to (110,60).
					GridBounds = new Rect(
						new Point(Canvas.GetLeft(value), Canvas.GetTop(value)),
						new Size(Math.Max(double.IsNaN(value.ActualWidth) ? 0 : value.ActualWidth,
						double.IsNaN(value.Width) ? 0 : value.Width),
						Math.Max(double.IsNaN(value.ActualHeight) ? 0 : value.ActualHeight,
						double.IsNaN(value.Height) ? 0 : value.Height)));
				}
				else
					GridBounds = default(Rect);
			}
		}

		/// <summary>
		/// Возвращает область сетки оси
		/// </summary>
		public Rect GridBounds { get; private set; }
	}
}
