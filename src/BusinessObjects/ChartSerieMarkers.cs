namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
	using System.Linq;
	using System.Xml.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Shapes;

	/// <summary>
	/// Представляет объект, примененный для хранения данных объекта типа "маркэ" диаграммы
	/// </summary>
	public class ChartSerieMarkers : ChartObjectBase
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ChartSerieMarkers"/>
		/// </summary>
		/// <param name="frameworkElement">Элемент рабочей области диаграммы</param>
		/// <param name="node">XML представление элемента</param>
		public ChartSerieMarkers(FrameworkElement frameworkElement, XElement node)
			: base(frameworkElement, node)
		{
			if (frameworkElement is Panel)
			{
				var panel = (Panel)frameworkElement;
				// The panel itself and every nested panel are in the list; only Path and Line
				// leaves count toward the bounds.
				var children = panel.GetAllChildren();
				var paths = children.Where(x => x is Path).Cast<Path>().ToList();
				var lines = children.Where(x => x is Line).Cast<Line>().ToList();
				Rect r = Rect.Empty;
				
				foreach (var p in paths)
				{
					// The first shape seeds the union, because a union with Rect.Empty stays
					// empty.
					if (r.IsEmpty)
					{
						r = new Rect(p.Data.Bounds.Left, p.Data.Bounds.Top, p.Data.Bounds.Width, p.Data.Bounds.Height);
					}
					r.Union(p.Data.Bounds);
				}
				foreach (var l in lines)
				{
					// Line endpoints are taken in the panel's own coordinates; any transform or
					// stroke thickness is not included.
					if (r.IsEmpty)
						r = new Rect(new Point(l.X1, l.Y1), new Point(l.X2, l.Y2));

					r.Union(new Rect(new Point(l.X1, l.Y1), new Point(l.X2, l.Y2)));
				}

				// With no paths or lines the bounds become a zero-size Rect at the origin, not
				// Rect.Empty.
				Bounds = r == Rect.Empty ? new Rect(0, 0, 0, 0) : r;
			}
		}
	}
}
