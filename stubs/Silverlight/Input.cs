// Stand-in for the Silverlight runtime (System.Windows.Input): mouse events, cursors, and HostMouse,
// the host's way to raise mouse events here. It is not part of the product.
namespace System.Windows.Input
{
	public class MouseEventArgs : EventArgs
	{
		readonly Point m_RootPosition;

		internal MouseEventArgs(Point rootPosition) { m_RootPosition = rootPosition; }

		/// <summary>The pointer relative to where the element was arranged; null gives root coordinates.</summary>
		public Point GetPosition(UIElement relativeTo)
		{
			Point point = m_RootPosition;
			for (var element = relativeTo as FrameworkElement; element != null; element = element.Parent as FrameworkElement)
				point = new Point(point.X - element.m_LayoutSlot.X, point.Y - element.m_LayoutSlot.Y);
			return point;
		}
	}

	public class MouseButtonEventArgs : MouseEventArgs
	{
		internal MouseButtonEventArgs(Point rootPosition) : base(rootPosition) { }
	}

	public delegate void MouseEventHandler(object sender, MouseEventArgs e);

	public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

	public class Cursor
	{
	}

	public static class Cursors
	{
		public static Cursor Hand { get; } = new Cursor();
	}

	/// <summary>Raises the mouse events on an element, the pointer given in root coordinates.</summary>
	public static class HostMouse
	{
		public static void Enter(UIElement element, Point position) { element.RaiseMouse("Enter", position); }
		public static void Move(UIElement element, Point position) { element.RaiseMouse("Move", position); }
		public static void Leave(UIElement element, Point position) { element.RaiseMouse("Leave", position); }
		public static void LeftButtonDown(UIElement element, Point position) { element.RaiseMouse("LeftButtonDown", position); }
	}
}
