namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Shapes;

	/// <summary>
	/// Builds drawn chart elements the way the server's XAML would arrive.
	/// </summary>
	static class Drawing
	{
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

		public static Path Bar(double x, double y, double width, double height)
		{
			return new Path { Data = new RectangleGeometry { Rect = new Rect(x, y, width, height) } };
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
	}
}
