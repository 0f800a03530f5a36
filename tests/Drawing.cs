namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using System.Xml;
	using System.Xml.Linq;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;

	/// <summary>
	/// Builds drawn chart elements the way the server's XAML would arrive, and does the host's layout.
	/// </summary>
	static class Drawing
	{
		public const string ChartXml =
			"<chart><Dgm type='Bars' orientation='lefttoright' style='Absolute'/><grapharea name='Plot'/>" +
			"<serie name='S0' index='0' title='Sales' serie_type='Bar' zero_coord='200'>" +
			"<point name='S0P0' title='10'><label name='S0L0'/></point><point name='S0P1' title='14'/></serie>" +
			"<serie name='S1' index='1' title='Plan' serie_type='Line'><marker/></serie>" +
			"<legend name='Legend'><item name='Leg0' SerieIndex='0'/><item name='Leg1' SerieIndex='1'/></legend>" +
			"<axis name='AxisX' type='Category'><grid name='GridX'/><ticks name='TicksX'/><value name='ValX0'/><caption name='CapX'/></axis>" +
			"<axis name='AxisY' type='Value'><value name='ValY0'/></axis>" +
			"<caption name='Title'/></chart>";

		public static T Place<T>(T element, string name, double left, double top, double width = double.NaN, double height = double.NaN) where T : FrameworkElement
		{
			element.Name = name;
			element.Width = width;
			element.Height = height;
			System.Windows.Controls.Canvas.SetLeft(element, left);
			System.Windows.Controls.Canvas.SetTop(element, top);
			return element;
		}

		public static Canvas NewCanvas(string name, double left, double top, double width, double height, params UIElement[] children)
		{
			var canvas = Place(new Canvas(), name, left, top, width, height);
			foreach (UIElement child in children)
				canvas.Children.Add(child);
			return canvas;
		}

		public static Path Bar(double x, double y, double width, double height, string name = null)
		{
			return new Path { Name = name, Data = new RectangleGeometry { Rect = new Rect(x, y, width, height) } };
		}

		public static Line NewLine(double x1, double y1, double x2, double y2)
		{
			return new Line { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 };
		}

		public static TextBlock NewText(string name, string text, double left, double top)
		{
			return Place(new TextBlock { Text = text, FontSize = 10 }, name, left, top);
		}

		public static void Layout(UIElement root, double width, double height)
		{
			root.Measure(new Size(width, height));
			root.Arrange(new Rect(0, 0, width, height));
		}

		/// <summary>
		/// The drawing named by <see cref="ChartXml"/>: a 400x300 chart with a bar series of two points,
		/// a line series with markers, a legend, a Category and a Value axis and a caption.
		/// </summary>
		public static Canvas StandardChart()
		{
			return NewCanvas(null, 0, 0, 400, 300,
				NewCanvas("Plot", 40, 20, 300, 200),
				NewCanvas("S0", 0, 0, double.NaN, double.NaN, Bar(50, 100, 30, 100, "S0P0"), Bar(120, 60, 30, 140, "S0P1")),
				NewCanvas("S0L0", 0, 0, double.NaN, double.NaN, NewText(null, "10", 55, 85)),
				NewCanvas("S1", 0, 0, double.NaN, double.NaN, NewLine(40, 150, 190, 90), NewLine(190, 90, 340, 50)),
				NewCanvas("S1Markers", 0, 0, double.NaN, double.NaN, Bar(186, 86, 8, 8)),
				NewCanvas("Legend", 350, 20, 40, 40, NewCanvas("Leg0", 0, 0, 40, 12), NewCanvas("Leg1", 0, 20, 40, 12)),
				NewCanvas("AxisX", 0, 0, double.NaN, double.NaN, NewLine(40, 220, 340, 220), NewCanvas("GridX", 40, 20, 300, 200),
					Place(Bar(40, 220, 300, 4), "TicksX", 0, 0), NewText("ValX0", "Q1", 60, 225), NewCanvas("CapX", 170, 260, 60, 15)),
				NewCanvas("AxisY", 0, 0, double.NaN, double.NaN, NewLine(40, 20, 40, 220), NewText("ValY0", "100", 10, 15)),
				NewCanvas("Title", 150, 0, 100, 18, NewText(null, "Chart", 0, 0)));
		}

		/// <summary>
		/// The host's part: the standard chart with an ArrangeCanvas overlay holding the tooltip, laid
		/// out, and bound by the manager.
		/// </summary>
		public static ChartEffectManager BindStandardChart(out Canvas chart, out ToolTip toolTip, string xml = ChartXml)
		{
			chart = StandardChart();
			toolTip = new ToolTip();
			var overlay = new ArrangeCanvas();
			overlay.Children.Add(toolTip);
			var root = new Grid();
			root.Children.Add(chart);
			root.Children.Add(overlay);
			Layout(root, 400, 300);
			return new ChartEffectManager(xml, chart, toolTip);
		}

		/// <summary>
		/// The bound drawing of that name, looked up as the manager does for an XML element.
		/// </summary>
		public static FrameworkElement Find(this ChartEffectManager manager, string name)
		{
			return manager.GetContaineredObjectByName(new XElement("e", new XAttribute("name", name)));
		}

		/// <summary>
		/// A reader placed on the first element of that name, as the host hands it to a collection.
		/// </summary>
		public static XmlReader ReaderAt(string xml, string element)
		{
			XmlReader reader = XmlReader.Create(new System.IO.StringReader(xml));
			while (reader.Read() && !(reader.NodeType == XmlNodeType.Element && reader.Name == element))
			{
			}
			return reader;
		}
	}
}
