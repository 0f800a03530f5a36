// Stand-in for the Silverlight runtime (System.Windows.Controls): plain panels and controls with the
// simple layout that the library needs. It is not part of the product and draws nothing.
namespace System.Windows.Controls
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Windows.Media;

	public enum Orientation { Vertical, Horizontal }

	/// <summary>The children of a panel; adding one makes the panel its Parent.</summary>
	public class UIElementCollection : Collection<UIElement>
	{
		readonly FrameworkElement m_Owner;

		internal UIElementCollection(FrameworkElement owner) { m_Owner = owner; }

		protected override void InsertItem(int index, UIElement item)
		{
			((FrameworkElement)item).Parent = m_Owner;
			base.InsertItem(index, item);
		}
	}

	public class Panel : FrameworkElement
	{
		public Panel() { Children = new UIElementCollection(this); }

		public UIElementCollection Children { get; }
		public Brush Background { get; set; }
	}

	/// <summary>Places each child at Canvas.Left/Top (NaN as 0) with its desired size and asks for no space itself.</summary>
	public class Canvas : Panel
	{
		public static double GetLeft(UIElement element) { return (double)element.GetAttached("Canvas.Left", double.NaN); }
		public static void SetLeft(UIElement element, double value) { element.SetAttached("Canvas.Left", value); }
		public static double GetTop(UIElement element) { return (double)element.GetAttached("Canvas.Top", double.NaN); }
		public static void SetTop(UIElement element, double value) { element.SetAttached("Canvas.Top", value); }

		protected override Size MeasureOverride(Size availableSize)
		{
			foreach (UIElement child in Children)
				child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			return new Size();
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			foreach (UIElement child in Children)
			{
				double left = GetLeft(child), top = GetTop(child);
				child.Arrange(new Rect(new Point(double.IsNaN(left) ? 0 : left, double.IsNaN(top) ? 0 : top), child.DesiredSize));
			}
			return finalSize;
		}
	}

	public class RowDefinition
	{
		public GridLength Height { get; set; }
	}

	/// <summary>Keeps rows and cell values, and gives every child the grid's whole area.</summary>
	public class Grid : Panel
	{
		public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

		public static int GetRow(UIElement element) { return (int)element.GetAttached("Grid.Row", 0); }
		public static void SetRow(UIElement element, int value) { element.SetAttached("Grid.Row", value); }
		public static void SetColumn(UIElement element, int value) { element.SetAttached("Grid.Column", value); }
		public static int GetRowSpan(UIElement element) { return (int)element.GetAttached("Grid.RowSpan", 1); }
		public static void SetRowSpan(UIElement element, int value) { element.SetAttached("Grid.RowSpan", value); }

		protected override Size MeasureOverride(Size availableSize)
		{
			var size = new Size();
			foreach (UIElement child in Children)
			{
				child.Measure(availableSize);
				size = new Size(Math.Max(size.Width, child.DesiredSize.Width), Math.Max(size.Height, child.DesiredSize.Height));
			}
			return size;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			foreach (UIElement child in Children)
				child.Arrange(new Rect(new Point(), finalSize));
			return finalSize;
		}
	}

	public class Control : FrameworkElement
	{
		protected object DefaultStyleKey { get; set; }
	}

	/// <summary>Measures its content when it is an element and gives it the whole area.</summary>
	public class ContentControl : Control
	{
		object m_Content;

		public object Content
		{
			get { return m_Content; }
			set
			{
				m_Content = value;
				if (value is FrameworkElement)
					((FrameworkElement)value).Parent = this;
			}
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			var element = Content as UIElement;
			if (element == null)
				return new Size();
			element.Measure(availableSize);
			return element.DesiredSize;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			var element = Content as UIElement;
			if (element != null)
				element.Arrange(new Rect(new Point(), finalSize));
			return finalSize;
		}
	}

	/// <summary>One line of text measured with a fixed advance of half the font size per character.</summary>
	public class TextBlock : FrameworkElement
	{
		public string Text { get; set; }
		public FontFamily FontFamily { get; set; }
		public double FontSize { get; set; } = 11;
		public FontWeight FontWeight { get; set; } = FontWeights.Normal;
		public FontStyle FontStyle { get; set; } = FontStyles.Normal;
		public Brush Foreground { get; set; }
		public TextAlignment TextAlignment { get; set; } = TextAlignment.Left;
		public TextWrapping TextWrapping { get; set; } = TextWrapping.NoWrap;
		public TextDecorationCollection TextDecorations { get; set; }

		protected override Size MeasureOverride(Size availableSize)
		{
			return new Size((Text ?? string.Empty).Length * FontSize / 2, FontSize * 1.2);
		}
	}
}

namespace System.Windows.Controls.Primitives
{
	public static class LayoutInformation
	{
		/// <summary>The rectangle, in its parent's coordinates, that the element was last arranged in.</summary>
		public static Rect GetLayoutSlot(FrameworkElement element) { return element.m_LayoutSlot; }
	}
}
