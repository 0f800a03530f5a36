// Stand-in for the Silverlight runtime (System.Windows): plain types that let the library build and
// run on net10.0. It is not part of the product and draws nothing.
namespace System.Windows
{
	using System.Collections.Generic;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>Holds the attached values (Canvas.Left, Grid.Row, Storyboard.Target ...) set on an object.</summary>
	public class DependencyObject
	{
		Dictionary<string, object> m_Attached;

		internal object GetAttached(string key, object unset)
		{
			object value;
			return m_Attached != null && m_Attached.TryGetValue(key, out value) ? value : unset;
		}

		internal void SetAttached(string key, object value)
		{
			if (m_Attached == null)
				m_Attached = new Dictionary<string, object>();
			m_Attached[key] = value;
		}
	}

	public class UIElement : DependencyObject
	{
		internal Rect m_LayoutSlot;
		bool m_Arranged;
		Size m_LastAvailable;

		public double Opacity { get; set; } = 1;
		public Visibility Visibility { get; set; }
		public Transform RenderTransform { get; set; }
		public Geometry Clip { get; set; }
		public Size DesiredSize { get; private set; }

		public event MouseEventHandler MouseEnter;
		public event MouseEventHandler MouseMove;
		public event MouseEventHandler MouseLeave;
		public event MouseButtonEventHandler MouseLeftButtonDown;

		public void Measure(Size availableSize)
		{
			m_LastAvailable = availableSize;
			DesiredSize = MeasureCore(availableSize);
		}

		public void Arrange(Rect finalRect)
		{
			m_LayoutSlot = finalRect;
			m_Arranged = true;
			ArrangeCore(new Size(finalRect.Width, finalRect.Height));
		}

		/// <summary>There is no dispatcher: the element is measured and arranged again at once with its last sizes.</summary>
		public void InvalidateArrange()
		{
			if (!m_Arranged)
				return;
			Measure(m_LastAvailable);
			Arrange(m_LayoutSlot);
		}

		internal virtual Size MeasureCore(Size availableSize) { return new Size(); }

		internal virtual void ArrangeCore(Size finalSize) { }

		/// <summary>
		/// The event reaches only this element in this stub. In Silverlight, MouseMove and
		/// MouseLeftButtonDown bubble up through the parents.
		/// </summary>
		internal void RaiseMouse(string kind, Point rootPosition)
		{
			var args = new MouseButtonEventArgs(rootPosition);
			MouseEventHandler handler = kind == "Enter" ? MouseEnter : kind == "Move" ? MouseMove : kind == "Leave" ? MouseLeave : null;
			if (handler != null)
				handler(this, args);
			if (kind == "LeftButtonDown" && MouseLeftButtonDown != null)
				MouseLeftButtonDown(this, args);
		}
	}

	public class FrameworkElement : UIElement
	{
		public string Name { get; set; }
		public object Tag { get; set; }
		public double Width { get; set; } = double.NaN;
		public double Height { get; set; } = double.NaN;
		public double ActualWidth { get; private set; }
		public double ActualHeight { get; private set; }
		public DependencyObject Parent { get; internal set; }
		public Style Style { get; set; }
		public ResourceDictionary Resources { get; } = new ResourceDictionary();
		public Cursor Cursor { get; set; }
		public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
		public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;

		public event SizeChangedEventHandler SizeChanged;

		protected virtual Size MeasureOverride(Size availableSize) { return new Size(); }

		protected virtual Size ArrangeOverride(Size finalSize) { return finalSize; }

		internal override Size MeasureCore(Size availableSize)
		{
			Size desired = MeasureOverride(Explicit(availableSize));
			return Explicit(desired);
		}

		/// <summary>
		/// The element always takes its whole slot here, ignoring HorizontalAlignment and
		/// VerticalAlignment, unlike Silverlight, which places a non-stretched element by its
		/// alignment. SizeChanged is also raised at once inside Arrange, while Silverlight raises
		/// it after the layout pass.
		/// </summary>
		internal override void ArrangeCore(Size finalSize)
		{
			var previous = new Size(ActualWidth, ActualHeight);
			finalSize = Explicit(finalSize);
			ActualWidth = finalSize.Width;
			ActualHeight = finalSize.Height;
			ArrangeOverride(finalSize);
			if (previous != finalSize && SizeChanged != null)
				SizeChanged(this, new SizeChangedEventArgs(finalSize));
		}

		Size Explicit(Size size)
		{
			return new Size(double.IsNaN(Width) ? size.Width : Width, double.IsNaN(Height) ? size.Height : Height);
		}
	}

	public record struct Point(double X, double Y);

	public record struct Size(double Width, double Height);

	public record struct Rect
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }

		/// <summary>
		/// Negative sizes are kept in this stub, unlike Silverlight, which throws ArgumentException
		/// for a negative width or height.
		/// </summary>
		public Rect(double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public Rect(Point point1, Point point2)
			: this(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y), Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y))
		{
		}

		public Rect(Point location, Size size)
			: this(location.X, location.Y, size.Width, size.Height)
		{
		}

		public static Rect Empty
		{
			get { return new Rect(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity); }
		}

		public bool IsEmpty { get { return Width < 0; } }
		public double Left { get { return X; } }
		public double Top { get { return Y; } }
		public double Right { get { return IsEmpty ? double.NegativeInfinity : X + Width; } }
		public double Bottom { get { return IsEmpty ? double.NegativeInfinity : Y + Height; } }

		public void Union(Rect rect)
		{
			if (rect.IsEmpty)
				return;
			if (IsEmpty)
			{
				this = rect;
				return;
			}
			double left = Math.Min(Left, rect.Left), top = Math.Min(Top, rect.Top);
			double right = Math.Max(Right, rect.Right), bottom = Math.Max(Bottom, rect.Bottom);
			this = new Rect(left, top, right - left, bottom - top);
		}

		public override string ToString()
		{
			return IsEmpty ? "Empty" : string.Format(Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}", X, Y, Width, Height);
		}
	}

	public struct Duration
	{
		public Duration(TimeSpan timeSpan) { TimeSpan = timeSpan; }

		public TimeSpan TimeSpan { get; }
	}

	public class PropertyPath
	{
		public PropertyPath(string path) { Path = path; }

		public string Path { get; }
	}

	public class Style
	{
	}

	public class ResourceDictionary : Dictionary<object, object>
	{
	}

	public class SizeChangedEventArgs : EventArgs
	{
		public SizeChangedEventArgs(Size newSize) { NewSize = newSize; }

		public Size NewSize { get; }
	}

	public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

	public enum Visibility { Visible, Collapsed }

	public enum VerticalAlignment { Top, Center, Bottom, Stretch }

	public enum HorizontalAlignment { Left, Center, Right, Stretch }

	public enum TextAlignment { Center, Left, Right, Justify }

	public enum TextWrapping { NoWrap, Wrap }

	public readonly record struct FontStyle(string Name);

	public static class FontStyles
	{
		public static FontStyle Normal { get { return new FontStyle("Normal"); } }
		public static FontStyle Italic { get { return new FontStyle("Italic"); } }
	}

	public readonly record struct FontWeight(int Weight);

	public static class FontWeights
	{
		public static FontWeight Normal { get { return new FontWeight(400); } }
		public static FontWeight Bold { get { return new FontWeight(700); } }
	}

	public class TextDecorationCollection
	{
	}

	public static class TextDecorations
	{
		public static TextDecorationCollection Underline { get; } = new TextDecorationCollection();
	}

	public enum GridUnitType { Auto, Pixel, Star }

	public readonly record struct GridLength(double Value, GridUnitType GridUnitType);
}
