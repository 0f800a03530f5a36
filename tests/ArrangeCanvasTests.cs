/*
 * Checks that ArrangeCanvas moves, and if need be shrinks, each child to stay inside the panel.
 */
namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using Xunit;

	public class ArrangeCanvasTests
	{
		[Fact]
		public void AnArrangeCanvasKeepsEachChildWholeInsideIt()
		{
			var panel = new ArrangeCanvas();
			var children = new[] { new Rect(150, 20, 80, 30), new Rect(-10, -5, 20, 20), new Rect(double.NaN, double.NaN, 250, 30), new Rect(10, 90, 20, 30) }
				.Select(r => { var c = new Canvas { Width = r.Width, Height = r.Height }; Canvas.SetLeft(c, r.X); Canvas.SetTop(c, r.Y); panel.Children.Add(c); return c; }).ToList();
			panel.Measure(new Size(200, 100));
			panel.Arrange(new Rect(0, 0, 200, 100));

			// In 200x100: 150 + 80 overflows, so x becomes 120. A negative position clamps to 0,
			// NaN reads as 0 and width 250 shrinks to 200, and top 90 + 30 becomes 70.
			Assert.Equal(new[] { new Rect(120, 20, 80, 30), new Rect(0, 0, 20, 20), new Rect(0, 0, 200, 30), new Rect(10, 70, 20, 30) },
				children.Select(LayoutInformation.GetLayoutSlot));
		}
	}
}
