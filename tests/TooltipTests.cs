namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using Xunit;
	using static Drawing;

	public class TooltipTests
	{
		static string Shown(ToolTip toolTip)
		{
			return toolTip.Visibility == Visibility.Visible ? ((TextBlock)toolTip.Content).Text : null;
		}

		[Fact]
		public void HoveringShowsTitlesAboveThePointerAndLeavingHides()
		{
			Canvas chart;
			ToolTip toolTip;
			var manager = BindStandardChart(out chart, out toolTip);
			manager.AddTooltips();

			HostMouse.Enter(manager.Find("S0P0"), new Point(65, 150));
			Assert.Equal("Sales\n10".Replace("\n", System.Environment.NewLine), Shown(toolTip));
			Rect slot = LayoutInformation.GetLayoutSlot(toolTip);
			Assert.Equal(65 - slot.Width / 2, slot.X);
			Assert.Equal(150 - 8 - slot.Height, slot.Y);
			Assert.True(slot.Width > 0 && slot.Height > 0);

			HostMouse.Leave(manager.Find("S0P0"), new Point(65, 150));
			Assert.Equal(Visibility.Collapsed, toolTip.Visibility);

			HostMouse.Enter(manager.Find("S1"), new Point(200, 100));
			Assert.Equal("Plan", Shown(toolTip));
			HostMouse.Move(manager.Find("Leg0"), new Point(200, 100));
			Assert.Equal("Sales", Shown(toolTip));
		}
	}
}
