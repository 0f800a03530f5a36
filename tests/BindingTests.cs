/*
 * Checks how ChartEffectManager binds chart XML to named elements of the drawn canvas. It reads
 * type, orientation and style from the Dgm element, and binds series, legend items, axes and
 * captions with bounds measured from their drawings. Anything the XML names but the drawing lacks
 * is left out, and lookups by a missing name return null.
 */
namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Xml.Linq;
	using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;
	using static Drawing;

	public class BindingTests
	{
		static ChartEffectManager Bind(string chartXml)
		{
			return BindStandardChart(out Canvas chart, out ToolTip toolTip, chartXml);
		}

		[Fact]
		public void BindsEveryPartOfTheChartWithItsBounds()
		{
			ChartEffectManager manager = Bind(ChartXml);

			Assert.Equal(ChartType.Bars, manager.ChartType);
			Assert.Equal(ChartOrientation.Vertical, manager.ChartOrientation);
			Assert.Equal(ChartStyle.Absolute, manager.ChartStyle);
			Assert.Equal(new Rect(0, 0, 300, 200), manager.PlotArea.Bounds);

			ChartSerie bars = manager.Series[0], line = manager.Series[1];
			Assert.Equal(new[] { 0, 1 }, manager.Series.Select(x => x.Index));
			Assert.Equal(SeriesChartType.Bar, bars.SerieType);
			Assert.Equal(200, bars.ZeroCordinate);
			// Bounds reach one unit past the drawn children: the bars span x 50 to 150 and y 60 to
			// 200, giving (49, 59, 102, 142), and the series clip gets the same rectangle.
			Assert.Equal(new Rect(49, 59, 102, 142), bars.Bounds);
			Assert.Equal(new Rect(49, 59, 102, 142), ((System.Windows.Media.RectangleGeometry)bars.FrameworkElement.Clip).Rect);
			Assert.Equal(new Rect(55, 85, 10, 12), Assert.Single(bars.Labels).Bounds);
			Assert.Null(bars.Markers);
			Assert.Equal(new Rect(39, 49, 302, 102), line.Bounds);
			Assert.Equal(new Rect(186, 86, 8, 8), line.Markers.Bounds);

			ChartLegend legend = Assert.Single(manager.Legends);
			// A sized canvas reports its size at its own origin, so the legend placed at (350, 20)
			// has bounds (0, 0, 40, 40).
			Assert.Equal(new Rect(0, 0, 40, 40), legend.Bounds);
			Assert.Equal(new[] { bars.Legend, line.Legend }, legend.Items);
			Assert.Same(bars, legend.Items[0].Serie);

			ChartAxis category = manager.Axises[0], value = manager.Axises[1];
			Assert.Equal(AxisTypes.Category, category.AxisType);
			Assert.Equal(new Rect(40, 220, 300, 0), category.Bounds);
			Assert.Equal("GridX", category.Grid.Name);
			Assert.Equal(new Rect(40, 20, 300, 200), category.GridBounds);
			// The category axis takes its labels from the ticks drawing and its headers from its
			// value text.
			Assert.Equal(new Rect(40, 220, 300, 4), Assert.Single(category.Labels).Bounds);
			Assert.Equal(new Rect(60, 225, 10, 12), Assert.Single(category.Headers).Bounds);
			Assert.Equal(new Rect(0, 0, 60, 15), category.Caption.Bounds);
			Assert.Equal(AxisTypes.Value, value.AxisType);
			Assert.Equal(new Rect(40, 20, 0, 200), value.Bounds);
			Assert.Equal(new Rect(0, 0, 100, 18), manager.Caption.Bounds);

			Assert.Same(manager.Find("S0L0"), bars.Labels[0].FrameworkElement);
			Assert.True(manager.IsContaineredObjectExists(new XElement("axis", new XAttribute("name", "AxisX"))));
		}

		[Theory]
		[InlineData("<Dgm type='lines' orientation='UpToDown' style='percent'/>", ChartType.Lines, ChartOrientation.Horizontal, ChartStyle.Percent)]
		[InlineData("<Dgm type='Pie' orientation='diagonal' style='Bogus'/>", ChartType.Undefined, ChartOrientation.Undefined, ChartStyle.Undefined)]
		[InlineData("<Dgm type='Radar' orientation='lefttoright' style='Relative'/><Dgm orientation='sideways'/>", ChartType.Radar, ChartOrientation.Vertical, ChartStyle.Relative)]
		public void ReadsTheDgmWithItsFallbacks(string dgm, ChartType type, ChartOrientation orientation, ChartStyle style)
		{
			var manager = new ChartEffectManager("<chart>" + dgm + "</chart>", new Canvas(), new ToolTip());

			Assert.Equal(type, manager.ChartType);
			Assert.Equal(orientation, manager.ChartOrientation);
			Assert.Equal(style, manager.ChartStyle);
		}

		[Fact]
		public void ASeriesWithoutIndexTakesItsPositionAndReadsTypeAndZero()
		{
			ChartEffectManager manager = Bind("<chart><serie name='S1' index='5' serie_type='area' zero_coord='12.5'/><serie name='S0'><marker/></serie></chart>");

			// The second series has no index and takes its position 1 in the XML. Missing
			// serie_type and zero_coord read as null.
			Assert.Equal(new[] { 5, 1 }, manager.Series.Select(x => x.Index));
			Assert.Equal(SeriesChartType.Area, manager.Series[0].SerieType);
			Assert.Equal(12.5, manager.Series[0].ZeroCordinate);
			Assert.Null(manager.Series[1].SerieType);
			Assert.Null(manager.Series[1].ZeroCordinate);

			// S0 has no drawing named S0Markers, so it has no markers and still animates.
			Assert.Null(manager.Series[1].Markers);
			manager.AddSeriesAnimation(ChartEffectAnimation.GrowingUp, 1, 0, 100);
			Assert.True(manager.StartAnimation());
		}

		[Fact]
		public void ALegendItemLinksOnlyToABoundSeries()
		{
			ChartEffectManager manager = Bind("<chart><serie name='S0' index='0'/><serie name='Missing' index='1'/>" +
				"<legend name='Legend'><item name='Leg0' SerieIndex='1'/><item name='Leg1'/><item name='Nowhere' SerieIndex='0'/></legend></chart>");

			// 'Missing' has no drawing, so it is not bound. Leg0 points at it, Leg1 has no
			// SerieIndex and Nowhere has no drawing, so no item survives and series 0 has no
			// legend item.
			Assert.Empty(Assert.Single(manager.Legends).Items);
			Assert.Null(Assert.Single(manager.Series).Legend);
		}

		[Fact]
		public void AnAxisWithoutALineIsLeftOutAndMissingNamesGiveNull()
		{
			ChartEffectManager manager = Bind("<chart><axis name='Title' type='Value'/><axis name='AxisY' type='value'/></chart>");

			// The drawing named Title has no line, so that axis is left out. Lowercase 'value'
			// still reads as Value.
			Assert.Equal(AxisTypes.Value, Assert.Single(manager.Axises).AxisType);
			Assert.Null(manager.GetContaineredObjectByName(new XElement("axis", new XAttribute("name", "Nope"))));
			// An element without a name attribute finds nothing either.
			Assert.Null(manager.GetContaineredObjectByName(new XElement("axis")));
			Assert.False(manager.IsContaineredObjectExists(new XElement("axis", new XAttribute("name", "Nope"))));
		}
	}
}
