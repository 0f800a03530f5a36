/*
 * Drives the tooltip, click and highlight behaviour ChartEffectManager wires onto the bound
 * standard drawing. Mouse events go through HostMouse, and the tests read back the tooltip text
 * and layout slot, SerieClicked arguments and element opacities.
 */
namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;
	using static Drawing;

	public class InteractionTests
	{
		static string Shown(ToolTip toolTip)
		{
			// Null means hidden; when visible, the content is expected to be a TextBlock.
			return toolTip.Visibility == Visibility.Visible ? ((TextBlock)toolTip.Content).Text : null;
		}

		[Fact]
		public void HoveringShowsTitlesAboveThePointerAndLeavingHides()
		{
			var manager = BindStandardChart(out Canvas chart, out ToolTip toolTip);
			manager.AddTooltips();

			HostMouse.Enter(manager.Find("S0P0"), new Point(65, 150));
			// A point shows its series title and its own title on separate lines.
			Assert.Equal("Sales\n10".Replace("\n", System.Environment.NewLine), Shown(toolTip));
			Rect slot = LayoutInformation.GetLayoutSlot(toolTip);
			// Centred on the pointer horizontally, with its bottom 8 above it.
			Assert.Equal(65 - slot.Width / 2, slot.X);
			Assert.Equal(150 - 8 - slot.Height, slot.Y);
			Assert.True(slot.Width > 0 && slot.Height > 0);

			HostMouse.Leave(manager.Find("S0P0"), new Point(65, 150));
			Assert.Equal(Visibility.Collapsed, toolTip.Visibility);

			// The line series has no points, so only its title shows; a legend item shows the
			// title of its linked series.
			HostMouse.Enter(manager.Find("S1"), new Point(200, 100));
			Assert.Equal("Plan", Shown(toolTip));
			HostMouse.Move(manager.Find("Leg0"), new Point(200, 100));
			Assert.Equal("Sales", Shown(toolTip));
		}

		[Fact]
		public void TheToolTipStaysInsideItsArrangeCanvasAndHidesWithoutContent()
		{
			var manager = BindStandardChart(out Canvas chart, out ToolTip toolTip);
			manager.AddTooltips();

			HostMouse.Enter(manager.Find("S1"), new Point(398, 4));
			Rect slot = LayoutInformation.GetLayoutSlot(toolTip);
			// Near the top-right corner, the slot is pushed back inside the 400-wide overlay:
			// right edge at 400, top at 0.
			Assert.Equal(new Rect(400 - slot.Width, 0, slot.Width, slot.Height), slot);

			toolTip.Content = null;
			// The handler is attached by hand; with no content, the next move hides the tooltip.
			chart.MouseMove += toolTip.OnMouseMove;
			HostMouse.Move(chart, new Point(10, 10));
			Assert.Equal(Visibility.Collapsed, toolTip.Visibility);
		}

		[Fact]
		public void ClickingAListedSeriesOrItsLegendItemRaisesSerieClicked()
		{
			var manager = BindStandardChart(out Canvas chart, out ToolTip toolTip);
			var clicks = new List<string>();
			manager.SerieClicked += (sender, e) => clicks.Add(e.SerieIndex + " " + e.Url);
			manager.ClickableSeries = new[] { 1 };
			manager.SerieClickUrl = "report.aspx?serie={0}";
			manager.AddHyperlinks();

			HostMouse.LeftButtonDown(manager.Find("S1"), new Point(100, 100));
			HostMouse.LeftButtonDown(manager.Find("Leg1"), new Point(360, 45));
			HostMouse.LeftButtonDown(manager.Find("S0"), new Point(60, 150));
			HostMouse.LeftButtonDown(manager.Find("Leg0"), new Point(360, 25));

			// Only series 1 is listed, so it and Leg1 report index 1 with {0} filled in, while
			// series 0 and Leg0 raise nothing.
			Assert.Equal(new[] { "1 report.aspx?serie=1", "1 report.aspx?serie=1" }, clicks);
		}

		[Fact]
		public void AnEmptyClickUrlGivesAnEmptyUrl()
		{
			var manager = BindStandardChart(out Canvas chart, out ToolTip toolTip);
			SerieClickedEventArgs clicked = null;
			manager.SerieClicked += (sender, e) => clicked = e;
			manager.ClickableSeries = new[] { 0 };
			manager.SerieClickUrl = "";
			manager.AddHyperlinks();

			HostMouse.LeftButtonDown(manager.Find("S0"), new Point(60, 150));

			Assert.Equal(0, clicked.SerieIndex);
			// An empty SerieClickUrl still raises the event, with an empty Url.
			Assert.Equal("", clicked.Url);
		}

		[Fact]
		public void HoveringASeriesOrItsLegendItemHighlightsBoth()
		{
			var manager = BindStandardChart(out Canvas chart, out ToolTip toolTip);
			manager.AddHighLightings();

			HostMouse.Enter(manager.Find("Leg1"), new Point(360, 45));
			// Entering Leg1 dims series 1 and Leg1 to 0.8 and leaves series 0 and Leg0 at 1;
			// leaving restores 1.
			Assert.Equal(new[] { 1, 0.8, 0.8, 1 }, new[] { manager.Find("S0").Opacity, manager.Find("S1").Opacity, manager.Find("Leg1").Opacity, manager.Find("Leg0").Opacity });
			HostMouse.Leave(manager.Find("Leg1"), new Point(360, 45));
			Assert.Equal(new[] { 1.0, 1.0 }, new[] { manager.Find("S1").Opacity, manager.Find("Leg1").Opacity });

			HostMouse.Enter(manager.Find("S0"), new Point(60, 150));
			Assert.Equal(new[] { 0.8, 0.8 }, new[] { manager.Find("S0").Opacity, manager.Find("Leg0").Opacity });
		}
	}
}
