/*
 * Checks how chart animation collections read their settings from XML sections. Each collection
 * takes a reader positioned on its section element. It adds one animation per matching child
 * element, fills in defaults for missing or bad attributes, and derives a total timeout. The tests
 * then read on from the same reader to show where the collection left it.
 */
namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System;
	using System.Linq;
	using System.Windows.Controls;
	using System.Xml;
	using Dorlalix.P5.Silverlight.Controls.Animations;
	using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;
	using static Drawing;

	public class SettingsTests
	{
		/// <summary>
		/// Each of the nine sections holds exactly one animation, so each collection's timeout can
		/// be checked against that animation's BeginTime plus Duration.
		/// </summary>
		public const string Settings = "<settings>" +
			"<Series For='0' Apply='AllSeries'><SeriesAnimation Type='GrowingUp' BeginTime='200' Duration='800'/></Series>" +
			"<Axises For='Value'><AxisAnimation Type='MovementUp' BeginTime='100' Duration='500'/></Axises>" +
			"<Labels For='Category'><LabelAnimation Type='GrowingDown' Duration='400'/></Labels>" +
			"<AxisHeaders For='Value'><AxisHeaderAnimation Type='MovementLeft' BeginTime='300'/></AxisHeaders>" +
			"<AxisCaptions For='Category'><CaptionAnimation Type='OpacityIncreasing' Duration='450'/></AxisCaptions>" +
			"<DiagramCaption><CaptionAnimation Type='ClockwiseTurn' Duration='1000'/></DiagramCaption>" +
			"<DiagramLabels><DiagramLabelAnimation Type='GrowingLeft' BeginTime='800' Duration='400'/></DiagramLabels>" +
			"<Legend><LegendAnimation Type='MovementRight' Duration='700'/></Legend>" +
			"<PlotArea><PlotAreaAnimation Type='ShowLeft' Duration='300'/></PlotArea></settings>";

		/// <summary>The nine collections read from their sections, as a host hands the reader and axis to each.</summary>
		public static ChartAnimationsCollectionBase[] ReadAll(ChartEffectManager manager, string settings)
		{
			// First throws if the bound chart lacks an axis of either type, so every reading test
			// needs a chart with both a value and a category axis.
			ChartAxis value = manager.Axises.First(x => x.AxisType == AxisTypes.Value);
			ChartAxis category = manager.Axises.First(x => x.AxisType == AxisTypes.Category);
			return new ChartAnimationsCollectionBase[]
			{
				new ChartSeriesAnimationsCollection(ReaderAt(settings, "Series"), 0),
				new ChartAxisAnimationsCollection(ReaderAt(settings, "Axises"), value),
				new ChartLabelAnimationsCollection(ReaderAt(settings, "Labels"), category),
				new ChartAxisHeaderAnimationsCollection(ReaderAt(settings, "AxisHeaders"), value),
				new ChartAxisCaptionAnimationsCollection(category, ReaderAt(settings, "AxisCaptions")),
				new ChartDiagramCaptionAnimationsCollection(ReaderAt(settings, "DiagramCaption")),
				new ChartSerieLabelAnimationsCollection(ReaderAt(settings, "DiagramLabels")),
				new ChartLegendAnimationsCollection(ReaderAt(settings, "Legend")),
				new ChartPlotAreaAnimationsCollection(ReaderAt(settings, "PlotArea")),
			};
		}

		[Fact]
		public void EachCollectionReadsItsSection()
		{
			// Results come back in the order ReadAll builds them, so the indexes all[0] to all[4]
			// below refer to Series, Axises, Labels, AxisHeaders and AxisCaptions.
			ChartAnimationsCollectionBase[] all = ReadAll(BindStandardChart(out Canvas chart, out ToolTip toolTip), Settings);

			// A missing BeginTime reads as 0 and a missing Duration as 1500, as the Labels and
			// AxisHeaders entries show.
			Assert.Equal(
				new[] { "GrowingUp 200 800", "MovementUp 100 500", "GrowingDown 0 400", "MovementLeft 300 1500", "OpacityIncreasing 0 450",
					"ClockwiseTurn 0 1000", "GrowingLeft 800 400", "MovementRight 0 700", "ShowLeft 0 300" },
				all.Select(x => { ChartAnimationBase a = Assert.Single(x); return a.AnimationType + " " + a.BeginTime + " " + a.Duration; }));
			// For a single animation the timeout is BeginTime plus Duration. For example,
			// AxisHeaders gives 300 + 1500 = 1800 and DiagramLabels gives 800 + 400 = 1200.
			Assert.Equal(new[] { 1000, 600, 400, 1800, 450, 1000, 1200, 700, 300 }, all.Select(x => (int)x.CollectionTimeout.TotalMilliseconds));
			Assert.Equal(ChartEffectSeriesAnimationApply.AllSeries, ((ChartSeriesAnimationsCollection)all[0]).ApplyType);
			// The series index passed to the constructor is copied onto each animation it reads.
			Assert.Equal(0, ((ChartSeriesAnimation)all[0][0]).Index);
			// Axis-bound animations take their AxisType from the ChartAxis given to the
			// collection.
			Assert.Equal(AxisTypes.Value, ((ChartAxisAnimation)all[1][0]).AxisType);
			Assert.Equal(AxisTypes.Category, ((ChartLabelAnimation)all[2][0]).AxisType);
			Assert.Equal(AxisTypes.Value, ((ChartAxisHeaderAnimation)all[3][0]).AxisType);
			Assert.Equal(AxisTypes.Category, ((ChartAxisCaptionAnimation)all[4][0]).AxisType);
		}

		[Fact]
		public void ReadsDefaultsAndFallbacksAndStopsAtTheSectionsEnd()
		{
			// Bad values fall back per attribute: an unknown Type becomes OpacityIncreasing,
			// unparsable or negative BeginTime becomes 0, unparsable Duration becomes 1500, and
			// negative Duration becomes 0. Element and type names match case-insensitively, and
			// the Other element is skipped.
			XmlReader reader = ReaderAt("<s><Series For='0'><SeriesAnimation/><SeriesAnimation BeginTime='x' Duration='-200' Type='Spin'/>" +
				"<Other Type='GrowingUp'/><SERIESANIMATION Type='growingup' BeginTime='-5' Duration='zz'/><SeriesAnimation BeginTime='700' Duration='900'/>" +
				"</Series><Series For='1'><SeriesAnimation/></Series><Legend/><PlotArea><PlotAreaAnimation/></PlotArea></s>", "Series");

			var series = new ChartSeriesAnimationsCollection(reader, 0);

			Assert.Equal(new[] { "OpacityIncreasing 0 1500", "OpacityIncreasing 0 0", "GrowingUp 0 1500", "OpacityIncreasing 700 900" },
				series.Select(x => x.AnimationType + " " + x.BeginTime + " " + x.Duration));
			// The timeout is the largest BeginTime plus Duration, not a sum. The entries give
			// 1500, 0, 1500 and 1600, so the result is 1600.
			Assert.Equal(TimeSpan.FromMilliseconds(1600), series.CollectionTimeout);
			// A Series without an Apply attribute falls back to EachSeries.
			Assert.Equal(ChartEffectSeriesAnimationApply.EachSeries, series.ApplyType);
			// The collection stops on the closing Series tag, so the next read lands on the second
			// section instead of taking in its animation.
			Assert.True(reader.Read() && reader.GetAttribute("For") == "1");
			reader.ReadToFollowing("Legend");
			// An empty section element gives an empty collection and leaves the reader on that
			// element.
			Assert.Empty(new ChartLegendAnimationsCollection(reader));
			Assert.True(reader.Read() && reader.Name == "PlotArea");
		}

		[Theory]
		[InlineData("allseries", ChartEffectSeriesAnimationApply.AllSeries)]
		[InlineData("Sometimes", ChartEffectSeriesAnimationApply.EachSeries)]
		public void ReadsApplyOrFallsBackToEachSeries(string apply, ChartEffectSeriesAnimationApply expected)
		{
			// Apply is parsed case-insensitively, and an unrecognised value falls back to
			// EachSeries.
			var series = new ChartSeriesAnimationsCollection(ReaderAt("<Series Apply='" + apply + "'/>", "Series"), 0);

			Assert.Equal(expected, series.ApplyType);
		}
	}
}
