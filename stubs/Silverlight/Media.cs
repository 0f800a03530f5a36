// Stand-in for the Silverlight runtime (System.Windows.Media): geometries, transforms, brushes and
// colours as plain values. It is not part of the product and renders nothing.
namespace System.Windows.Media
{
	using System.Collections.Generic;

	public abstract class Geometry : DependencyObject
	{
		public abstract Rect Bounds { get; }
		public Transform Transform { get; set; }
	}

	public class RectangleGeometry : Geometry
	{
		public Rect Rect { get; set; }
		public override Rect Bounds { get { return Rect; } }
	}

	public abstract class Transform : DependencyObject
	{
	}

	public class TransformGroup : Transform
	{
		public List<Transform> Children { get; } = new List<Transform>();
	}

	public class ScaleTransform : Transform
	{
		public double ScaleX { get; set; } = 1;
		public double ScaleY { get; set; } = 1;
		public double CenterX { get; set; }
		public double CenterY { get; set; }
	}

	public class RotateTransform : Transform
	{
		public double Angle { get; set; }
		public double CenterX { get; set; }
		public double CenterY { get; set; }
	}

	public class TranslateTransform : Transform
	{
		public double X { get; set; }
		public double Y { get; set; }
	}

	public abstract class Brush : DependencyObject
	{
	}

	public class SolidColorBrush : Brush
	{
		public SolidColorBrush(Color color) { Color = color; }

		public Color Color { get; set; }
	}

	/// <summary>
	/// Printing a colour here gives the record's member list, unlike Silverlight, whose
	/// Color.ToString gives a #AARRGGBB hex string.
	/// </summary>
	public readonly record struct Color(byte A, byte R, byte G, byte B)
	{
		public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color(a, r, g, b); }
	}

	public static class Colors
	{
		public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
	}

	public class FontFamily
	{
		public FontFamily(string source) { Source = source; }

		public string Source { get; }
	}
}
