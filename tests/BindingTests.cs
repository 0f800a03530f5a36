namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Windows;
	using System.Windows.Controls;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;
	using static Drawing;

	public class BindingTests
	{
		[Fact]
		public void BindsPlotAreaBarSeriesAndLegendItem()
		{
			var chart = NewCanvas(null, 0, 0, 400, 300,
				NewCanvas("Plot", 40, 20, 300, 200),
				NewCanvas("S0", 0, 0, double.NaN, double.NaN, Bar(50, 100, 30, 100)),
				NewCanvas("Legend", 350, 20, 40, 40, NewCanvas("Leg0", 0, 0, 40, 12)));
			Layout(chart, 400, 300);

			var manager = new ChartEffectManager(
				"<chart><Dgm type='Bars' orientation='lefttoright' style='Absolute'/><grapharea name='Plot'/>" +
				"<serie name='S0' index='0' title='Sales' serie_type='Bar'/>" +
				"<legend name='Legend'><item name='Leg0' SerieIndex='0'/></legend></chart>",
				chart, new ToolTip());

			Assert.Equal(new Rect(0, 0, 300, 200), manager.PlotArea.Bounds);
			var serie = Assert.Single(manager.Series);
			Assert.Equal(0, serie.Index);
			Assert.Equal(new Rect(49, 99, 32, 102), serie.Bounds);
			var item = Assert.Single(Assert.Single(manager.Legends).Items);
			Assert.Same(serie.Legend, item);
			Assert.Same(serie, item.Serie);
		}
	}
}
