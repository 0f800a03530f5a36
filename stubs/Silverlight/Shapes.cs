// Stand-in for the Silverlight runtime (System.Windows.Shapes): shapes that hold their figures and
// draw nothing. It is not part of the product.
namespace System.Windows.Shapes
{
	using System.Windows.Media;

	public class Shape : FrameworkElement
	{
		public double StrokeThickness { get; set; } = 1;
	}

	public class Path : Shape
	{
		public Geometry Data { get; set; }
	}

	public class Line : Shape
	{
		public double X1 { get; set; }
		public double Y1 { get; set; }
		public double X2 { get; set; }
		public double Y2 { get; set; }
	}
}
