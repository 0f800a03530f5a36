// The library's start: a console host that does a Silverlight page's part. It draws a chart as the
// server's XAML would arrive, hands it to the library and shows each job's result.
namespace Dorlalix.P5.Silverlight.Controls.Example
{
	using System;
	using System.Globalization;

	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using System.Xml;
	using Dorlalix.P5.Silverlight.Controls.Animations;
	using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;

	static class Program
	{
		/// <summary>
		/// The steps depend on their order. The root is measured and arranged first, so every
		/// element has a layout slot before binding. Handlers are added before any hover or click.
		/// Animation collections are applied before StartAnimation, and the Before line is printed
		/// before it.
		/// </summary>
		static void Main()
		{
			// The drawn chart, and beside it an overlay that holds the shared tooltip.
			Canvas chart = BuildChart();
			var toolTip = new ToolTip();
			// The tooltip sits in its own overlay rather than inside the chart canvas. Both go
			// into one Grid, which in this host gives each child the whole 400x300 area.
			var overlay = new ArrangeCanvas();
			overlay.Children.Add(toolTip);
			var root = new Grid();
			root.Children.Add(chart);
			root.Children.Add(overlay);
			// This single layout pass gives each element its slot. Canvas places children at
			// Canvas.Left and Top, and the root points passed to HostMouse are turned into element
			// coordinates from these slots.
			root.Measure(new Size(400, 300));
			root.Arrange(new Rect(0, 0, 400, 300));

			Console.WriteLine("== Binding");
			// The manager gets the XML text, the drawn canvas and the shared tooltip. chart.xml
			// must sit beside the program (see Beside).
			var manager = new ChartEffectManager(System.IO.File.ReadAllText(Beside("chart.xml")), chart, toolTip);
			Console.WriteLine("Chart: {0}, {1}, {2}; plot area {3}", manager.ChartType, manager.ChartOrientation, manager.ChartStyle, manager.PlotArea.Bounds);
			// Markers is checked for null before its Bounds are read.
			foreach (ChartSerie serie in manager.Series)
				Console.WriteLine("Series {0} '{1}' ({2}, zero {3}): bounds {4}, markers {5}, labels {6}", serie.Index, serie.FrameworkElement.Name,
					serie.SerieType, serie.ZeroCordinate, serie.Bounds, serie.Markers == null ? "none" : serie.Markers.Bounds.ToString(), serie.Labels.Count);
			foreach (ChartLegend legend in manager.Legends)
				Console.WriteLine("Legend '{0}' {1}: items {2}", legend.FrameworkElement.Name, legend.Bounds,
					string.Join(", ", legend.Items.Select(x => x.FrameworkElement.Name + " -> series " + x.Serie.Index)));
			foreach (ChartAxis axis in manager.Axises)
				Console.WriteLine("Axis {0}: line {1}, grid {2}, ticks {3}, value headers {4}, caption {5}", axis.AxisType, axis.Bounds,
					axis.GridBounds, axis.Labels.Count, axis.Headers.Count, axis.Caption.Bounds);
			Console.WriteLine("Caption: {0}", manager.Caption.Bounds);

			Console.WriteLine("== Tooltips, highlighting and clicks");
			manager.AddTooltips();
			manager.AddHighLightings();
			manager.ClickableSeries = new[] { 0 };
			manager.SerieClickUrl = "report.aspx?serie={0}";
			manager.SerieClicked += (sender, e) => Console.WriteLine("SerieClicked: series {0}, url {1}", e.SerieIndex, e.Url);
			manager.AddHyperlinks();
			// A bar point, the line series and a legend entry are each entered and left at the
			// same root point (65,150). The tooltip's text, slot and visibility are read between
			// the two calls.
			foreach (string name in new[] { "S0P0", "S1", "Leg0" })
			{
				HostMouse.Enter(Named(chart, name), new Point(65, 150));
				// Content is cast to TextBlock, so this throws InvalidCastException if the tooltip
				// holds anything else. Line breaks are flattened to keep each hover on one console
				// line.
				Console.WriteLine("Hover {0}: tooltip '{1}' at {2}, {3}", name, ((TextBlock)toolTip.Content).Text.Replace(Environment.NewLine, " / "),
					LayoutInformation.GetLayoutSlot(toolTip), toolTip.Visibility);
				HostMouse.Leave(Named(chart, name), new Point(65, 150));
			}
			Console.WriteLine("After leaving: tooltip {0}", toolTip.Visibility);
			// After each event, opacity is read for both the series S0 and the legend entry Leg0,
			// so the console shows whether acting on one changes the other.
			HostMouse.Enter(Named(chart, "S0"), new Point(65, 150));
			Console.WriteLine("Enter S0: opacity S0 {0}, Leg0 {1}", Named(chart, "S0").Opacity, Named(chart, "Leg0").Opacity);
			HostMouse.Leave(Named(chart, "S0"), new Point(65, 150));
			Console.WriteLine("Leave S0: opacity S0 {0}, Leg0 {1}", Named(chart, "S0").Opacity, Named(chart, "Leg0").Opacity);
			// Only series 0 is in ClickableSeries. These clicks therefore cover that series, its
			// legend entry and series 1, which is not clickable; SerieClicked prints whatever is
			// raised.
			foreach (string name in new[] { "S0", "Leg0", "S1" })
			{
				Console.WriteLine("Click {0}:", name);
				HostMouse.LeftButtonDown(Named(chart, name), new Point(65, 150));
			}

			Console.WriteLine("== Animations");
			// The handler is attached before StartAnimation, so any raising during that call is
			// printed.
			manager.AnimationComplete += (sender, e) => Console.WriteLine("AnimationComplete");
			// The file is read node by node. The reader, positioned on a section element, is
			// handed to that section's collection constructor.
			using (XmlReader reader = XmlReader.Create(Beside("animations.xml")))
				while (reader.Read())
				{
					SettingsElements section;
					// Enum.TryParse is case-sensitive here, so an element name must match a
					// SettingsElements member exactly. Other elements and all non-element nodes
					// are skipped.
					if (reader.NodeType != XmlNodeType.Element || !Enum.TryParse(reader.Name, out section))
						continue;
					// For holds the target. For Series it is a series index parsed with int.Parse,
					// which throws on a missing or non-numeric value. For axis sections it is
					// matched to AxisType ignoring case, so For='category' finds the Category
					// axis. The lookup runs for every section, and axis is null when nothing
					// matches.
					string target = reader.GetAttribute("For");
					ChartAxis axis = manager.Axises.FirstOrDefault(x => string.Equals(x.AxisType.ToString(), target, StringComparison.OrdinalIgnoreCase));
					ChartAnimationsCollectionBase collection;
					switch (section)
					{
						case SettingsElements.Series: collection = new ChartSeriesAnimationsCollection(reader, int.Parse(target)); break;
						case SettingsElements.Axises: collection = new ChartAxisAnimationsCollection(reader, axis); break;
						case SettingsElements.Labels: collection = new ChartLabelAnimationsCollection(reader, axis); break;
						case SettingsElements.AxisHeaders: collection = new ChartAxisHeaderAnimationsCollection(reader, axis); break;
						// This constructor takes the axis first and the reader second, unlike the
						// others.
						case SettingsElements.AxisCaptions: collection = new ChartAxisCaptionAnimationsCollection(axis, reader); break;
						case SettingsElements.DiagramCaption: collection = new ChartDiagramCaptionAnimationsCollection(reader); break;
						case SettingsElements.DiagramLabels: collection = new ChartSerieLabelAnimationsCollection(reader); break;
						case SettingsElements.Legend: collection = new ChartLegendAnimationsCollection(reader); break;
						// Every SettingsElements value not listed above builds a plot-area
						// collection.
						default: collection = new ChartPlotAreaAnimationsCollection(reader); break;
					}
					Console.WriteLine("{0} {1}: {2}, timeout {3}", section, target, string.Join(", ", collection.Select(x => x.AnimationType + " " + x.BeginTime + "+" + x.Duration)),
						collection.CollectionTimeout);
					collection.Apply(manager);
				}
			// These casts assume fixed transform-group children: index 0 a ScaleTransform on S0,
			// index 1 a RotateTransform on Title, index 0 a TranslateTransform on Legend. They
			// throw if the applied collections leave RenderTransform shaped otherwise.
			Console.WriteLine("Before: S0 opacity {0}, scale Y {1}; Title angle {2}; Legend X {3}", Named(chart, "S0").Opacity,
				((ScaleTransform)((TransformGroup)Named(chart, "S0").RenderTransform).Children[0]).ScaleY,
				((RotateTransform)((TransformGroup)Named(chart, "Title").RenderTransform).Children[1]).Angle,
				((TranslateTransform)((TransformGroup)Named(chart, "Legend").RenderTransform).Children[0]).X);
			// The Storyboard in this host has no clock, so any storyboard begun inside this call
			// has reached its end values when it returns.
			Console.WriteLine("StartAnimation: {0}", manager.StartAnimation());
			Console.WriteLine("After: S0 opacity {0}, scale Y {1}; S1 opacity {2}; Title angle {3}; Legend X {4}", Named(chart, "S0").Opacity,
				((ScaleTransform)((TransformGroup)Named(chart, "S0").RenderTransform).Children[0]).ScaleY, Named(chart, "S1").Opacity,
				((RotateTransform)((TransformGroup)Named(chart, "Title").RenderTransform).Children[1]).Angle,
				((TranslateTransform)((TransformGroup)Named(chart, "Legend").RenderTransform).Children[0]).X);
			manager.StopAnimation();

			Console.WriteLine("== Formatted text");
			var text = new ExtendedTextBlock();
			text.SetFormattedText("<TextBlock FontSize='12' Width='120'>Revenue grew <Run FontWeight='Bold'>12%</Run> to 3.4 m<Run BaselineAlignment='Superscript'>2</Run></TextBlock>");
			// The first pass sizes each piece of text, the second places the pieces with those sizes.
			for (int pass = 0; pass < 2; pass++)
			{
				text.Measure(new Size(400, 300));
				// Arranging at DesiredSize gives the text exactly the room it asked for, not the
				// 400x300 it was offered.
				text.Arrange(new Rect(0, 0, text.DesiredSize.Width, text.DesiredSize.Height));
			}
			// Each child is taken to be a ContentControl holding a Grid whose first child is a
			// Canvas holding the TextBlock. The casts below throw if the nesting differs.
			foreach (ContentControl item in text.Children)
			{
				var piece = (TextBlock)((Canvas)((Grid)item.Content).Children[0]).Children[0];
				// In this host a piece is half its font size wide per character and 1.2 font sizes
				// high. For example, a 3-character piece at size 12 gets 18x14.4, and Weight
				// prints 700 for bold and 400 otherwise.
				Console.WriteLine("'{0}' ({1} {2}) at {3}", piece.Text, piece.FontSize, piece.FontWeight.Weight, LayoutInformation.GetLayoutSlot(item));
			}

			Console.WriteLine("== Converters");
			// The string is parsed and written back, so the output can be compared with the input.
			Console.WriteLine("Colour #CC3366FF -> {0}", ColorTranslator.ToString(ColorTranslator.Parse("#CC3366FF")));
			var length = new LengthConverter();
			// The invariant culture is passed both ways, so '2.54' is read with a dot as the
			// decimal separator whatever the machine's culture.
			object pixels = length.ConvertFrom(null, CultureInfo.InvariantCulture, "2.54cm");
			Console.WriteLine("Length 2.54cm -> {0} -> '{1}'", pixels, length.ConvertTo(null, CultureInfo.InvariantCulture, pixels, typeof(string)));
		}

		/// <summary>
		/// Files are looked up in the program's base directory rather than the working directory,
		/// so the example runs from any folder.
		/// </summary>
		static string Beside(string file)
		{
			return System.IO.Path.Combine(AppContext.BaseDirectory, file);
		}

		#region The drawing

		/// <summary>
		/// Uses the first match among the elements GetAllChildren returns. First throws
		/// InvalidOperationException when none matches, so renaming an element in BuildChart breaks
		/// the lookups in Main.
		/// </summary>
		static FrameworkElement Named(Panel panel, string name)
		{
			return XExtensions.GetAllChildren(panel).First(x => x.Name == name);
		}

		/// <summary>
		/// Returns the same element it was given, so it can be used inline in the nested BuildChart
		/// expression.
		/// </summary>
		static T Place<T>(T element, string name, double left, double top) where T : FrameworkElement
		{
			element.Name = name;
			Canvas.SetLeft(element, left);
			Canvas.SetTop(element, top);
			return element;
		}

		/// <summary>
		/// A null name leaves the canvas unnamed, and NaN width or height leaves that side to
		/// layout.
		/// </summary>
		static Canvas Box(string name, double left, double top, double width, double height, params UIElement[] children)
		{
			var canvas = Place(new Canvas { Width = width, Height = height }, name, left, top);
			foreach (UIElement child in children)
				canvas.Children.Add(child);
			return canvas;
		}

		/// <summary>
		/// The bar's position lives in the geometry's Rect, not in Canvas.Left/Top, so the path
		/// itself sits at 0,0 of its box.
		/// </summary>
		static Path Bar(string name, double x, double y, double width, double height)
		{
			return new Path { Name = name, Data = new RectangleGeometry { Rect = new Rect(x, y, width, height) } };
		}

		static Line Stroke(double x1, double y1, double x2, double y2)
		{
			return new Line { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 };
		}

		/// <summary>
		/// At FontSize 10 a label in this host is 5 wide per character and 12 high; for example,
		/// 'Q1' measures 10x12.
		/// </summary>
		static TextBlock Label(string name, string text, double left, double top)
		{
			return Place(new TextBlock { Text = text, FontSize = 10 }, name, left, top);
		}

		/// <summary>
		/// A 400x300 chart: a bar series of two points with a point label, a line series with its
		/// markers, a legend, a Category and a Value axis and a caption.
		/// </summary>
		static Canvas BuildChart()
		{
			// A box with NaN width and height gets a 0x0 slot at the chart origin here, because a
			// Canvas asks for no space. Its children still end up at chart coordinates because the
			// box sits at 0,0. For example, ValX0 at 82,226 inside AxisX stays at 82,226 on the
			// chart.
			return Box(null, 0, 0, 400, 300,
				Box("Plot", 40, 20, 300, 200),
				Box("S0", 0, 0, double.NaN, double.NaN, Bar("S0P0", 70, 120, 40, 100), Bar("S0P1", 190, 80, 40, 140)),
				Box("S0L0", 0, 0, double.NaN, double.NaN, Label(null, "10", 82, 105)),
				Box("S1", 0, 0, double.NaN, double.NaN, Stroke(90, 150, 210, 90), Stroke(210, 90, 330, 60)),
				Box("S1Markers", 0, 0, double.NaN, double.NaN, Bar(null, 86, 146, 8, 8), Bar(null, 206, 86, 8, 8), Bar(null, 326, 56, 8, 8)),
				Box("Legend", 345, 20, 50, 40, Box("Leg0", 0, 0, 50, 14, Label(null, "Sales", 14, 0)), Box("Leg1", 0, 20, 50, 14, Label(null, "Plan", 14, 0))),
				Box("AxisX", 0, 0, double.NaN, double.NaN, Stroke(40, 220, 340, 220), Box("GridX", 40, 20, 300, 200), Place(Bar(null, 40, 220, 300, 4), "TicksX", 0, 0),
					Label("ValX0", "Q1", 82, 226), Label("ValX1", "Q2", 202, 226), Box("CapX", 160, 262, 80, 14, Label(null, "Quarter", 0, 0))),
				Box("AxisY", 0, 0, double.NaN, double.NaN, Stroke(40, 20, 40, 220), Box("GridY", 40, 20, 300, 200), Place(Bar(null, 36, 20, 4, 200), "TicksY", 0, 0),
					Label("ValY0", "100", 10, 15), Box("CapY", 0, 100, 14, 60, Label(null, "m", 0, 0))),
				Box("Title", 150, 0, 100, 18, Label(null, "Sales 2026", 0, 0)));
		}

		#endregion
	}
}
