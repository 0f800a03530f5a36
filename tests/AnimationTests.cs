/*
 * Exercises ChartEffectManager's entrance animations on the standard drawing. Each test binds the
 * chart, queues effects through the Add...Animation methods or settings collections, and checks
 * the start values that queuing writes into render transforms and opacity. It then calls
 * StartAnimation and checks the end values. Every queued effect lands in one storyboard kept in
 * the chart canvas's resources.
 */
namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;
	using static Drawing;

	public class AnimationTests
	{
		/// <summary>
		/// Binds the standard drawing against the given chart XML and drops the tooltip, which
		/// these tests never use.
		/// </summary>
		static ChartEffectManager Bind(out Canvas chart, string chartXml = ChartXml)
		{
			return BindStandardChart(out chart, out ToolTip toolTip, chartXml);
		}

		/// <summary>
		/// Reads one child of an element's TransformGroup; IsType fails unless that child is
		/// exactly T.
		/// </summary>
		static T At<T>(FrameworkElement element, int index) where T : Transform
		{
			return Assert.IsType<T>(((TransformGroup)element.RenderTransform).Children[index]);
		}

		static Storyboard StoryboardOf(Canvas chart)
		{
			// Each queued animation becomes a child of this storyboard, so its child count tells
			// how many were queued.
			return (Storyboard)chart.Resources["ChartAnimationStoryBoard"];
		}

		[Fact]
		public void PlaysEveryCollectionToItsFinalValues()
		{
			ChartEffectManager manager = Bind(out Canvas chart);
			int completed = 0;
			manager.AnimationComplete += (sender, e) => completed++;
			// Queuing alone already moves each element to its start value, as the asserts below
			// show.
			foreach (ChartAnimationsCollectionBase collection in SettingsTests.ReadAll(manager, SettingsTests.Settings))
				collection.Apply(manager);

			FrameworkElement valueLine = manager.Axises[1].FrameworkElement;
			// The bars grow from their zero_coord of 200: ScaleY starts at 0, centred on y = 200.
			Assert.Equal(new[] { 0.0, 200 }, new[] { At<ScaleTransform>(manager.Find("S0"), 0).ScaleY, At<ScaleTransform>(manager.Find("S0"), 0).CenterY });
			Assert.Equal(600, At<TranslateTransform>(valueLine, 0).Y);
			Assert.Equal(0, At<ScaleTransform>(manager.Find("TicksX"), 0).ScaleY);
			Assert.Equal(900, At<TranslateTransform>(manager.Find("ValY0"), 0).X);
			Assert.Equal(0, manager.Find("CapX").Opacity);
			Assert.Equal(-360, At<RotateTransform>(manager.Find("Title"), 1).Angle);
			Assert.Equal(65, At<ScaleTransform>(manager.Find("S0L0"), 0).CenterX);
			Assert.Equal(-600, At<TranslateTransform>(manager.Find("Legend"), 0).X);
			Assert.Equal(0, manager.Find("Plot").Opacity);
			Assert.Equal(11, StoryboardOf(chart).Children.Count);

			// Playback has already finished when StartAnimation returns true: completion is raised
			// once and every element is back at scale 1, offset 0, angle 0 and opacity 1.
			Assert.True(manager.StartAnimation());
			Assert.Equal(1, completed);
			Assert.Equal(1, At<ScaleTransform>(manager.Find("S0"), 0).ScaleY);
			Assert.Equal(0, At<TranslateTransform>(valueLine, 0).Y);
			Assert.Equal(1, At<ScaleTransform>(manager.Find("TicksX"), 0).ScaleY);
			Assert.Equal(0, At<TranslateTransform>(manager.Find("ValY0"), 0).X);
			Assert.Equal(new[] { 1.0, 1.0, 0 }, new[] { At<ScaleTransform>(manager.Find("Title"), 0).ScaleX, At<ScaleTransform>(manager.Find("Title"), 0).ScaleY, At<RotateTransform>(manager.Find("Title"), 1).Angle });
			Assert.Equal(1, At<ScaleTransform>(manager.Find("S0L0"), 0).ScaleX);
			Assert.Equal(0, At<TranslateTransform>(manager.Find("Legend"), 0).X);
			Assert.Equal(new[] { 1.0, 1.0 }, new[] { manager.Find("CapX").Opacity, manager.Find("Plot").Opacity });

			// Stopping after completion raises AnimationComplete a second time and keeps the final
			// values.
			manager.StopAnimation();
			Assert.Equal(2, completed);
			Assert.Equal(1, At<ScaleTransform>(manager.Find("S0"), 0).ScaleY);
		}

		[Fact]
		public void EachEffectDrivesItsOwnTransformAtTheNextIndex()
		{
			ChartEffectManager manager = Bind(out Canvas chart);
			FrameworkElement title = manager.Find("Title");
			// Five effects on the caption, each appending its transforms at the next free index so
			// none overwrites another.
			foreach (ChartEffectAnimation effect in new[] { ChartEffectAnimation.GrowingDown, ChartEffectAnimation.GrowingRight,
				ChartEffectAnimation.MovementUp, ChartEffectAnimation.CounterClockwiseTurn, ChartEffectAnimation.OpacityIncreasing })
				manager.AddDiagramCaptionAnimation(effect, 0, 100);

			// The turn fills two slots, a scale of 0 at index 3 and an angle of 360 at index 4,
			// while OpacityIncreasing sets opacity instead of adding a transform.
			Assert.Equal(new[] { 0.0, 0, 600, 0, 0, 360, 0 }, new[] { At<ScaleTransform>(title, 0).ScaleY, At<ScaleTransform>(title, 1).ScaleX,
				At<TranslateTransform>(title, 2).Y, At<ScaleTransform>(title, 3).ScaleX, At<ScaleTransform>(title, 3).ScaleY, At<RotateTransform>(title, 4).Angle, title.Opacity });
			manager.StartAnimation();
			Assert.Equal(new[] { 1.0, 1, 0, 1, 1, 0, 1 }, new[] { At<ScaleTransform>(title, 0).ScaleY, At<ScaleTransform>(title, 1).ScaleX,
				At<TranslateTransform>(title, 2).Y, At<ScaleTransform>(title, 3).ScaleX, At<ScaleTransform>(title, 3).ScaleY, At<RotateTransform>(title, 4).Angle, title.Opacity });
		}

		/// <summary>
		/// "lefttoright" binds as Vertical and scales along Y, "uptodown" as Horizontal along X.
		/// The line series has no zero_coord, so its centre falls back to the bottom of its bounds,
		/// 49 + 102 = 151.
		/// </summary>
		[Theory]
		[InlineData("lefttoright", 0, 1, 0, 0, 200)]
		[InlineData("uptodown", 0, 0, 1, 200, 0)]
		[InlineData("lefttoright", 1, 1, 0, 0, 151)]
		public void GrowingUpStartsFromTheZeroCoordinateOrTheBoundsAlongTheOrientation(string orientation, int serie, double scaleX, double scaleY, double centerX, double centerY)
		{
			ChartEffectManager manager = Bind(out Canvas chart, ChartXml.Replace("lefttoright", orientation));

			manager.AddSeriesAnimation(ChartEffectAnimation.GrowingUp, serie, 0, 100);

			// Series 0 has no markers, and Where drops the null entry.
			foreach (FrameworkElement element in new[] { manager.Series[serie].FrameworkElement, manager.Series[serie].Markers?.FrameworkElement }.Where(x => x != null))
			{
				ScaleTransform scale = At<ScaleTransform>(element, 0);
				Assert.Equal(new[] { scaleX, scaleY, centerX, centerY }, new[] { scale.ScaleX, scale.ScaleY, scale.CenterX, scale.CenterY });
			}
		}

		/// <summary>
		/// On a Lines chart, Show scales the clip from one side of the bounds (39, or 39 + 302 =
		/// 341) with opacity 1. On Bars the clip gets no scale and the series fades in from 0.
		/// </summary>
		[Theory]
		[InlineData("Lines", ChartEffectAnimation.ShowLeft, 39.0)]
		[InlineData("Lines", ChartEffectAnimation.ShowRight, 341.0)]
		[InlineData("Bars", ChartEffectAnimation.ShowLeft, null)]
		public void ShowUncoversTheClipOnLinesChartsAndFadesElsewhere(string chartType, ChartEffectAnimation effect, double? centerX)
		{
			ChartEffectManager manager = Bind(out Canvas chart, ChartXml.Replace("'Bars'", "'" + chartType + "'"));
			FrameworkElement line = manager.Find("S1");

			manager.AddSeriesAnimation(effect, 1, 0, 100);

			// On Bars the clip transform is null, so both scale asserts compare null with null.
			var scale = (ScaleTransform)line.Clip.Transform;
			Assert.Equal(centerX, scale?.CenterX);
			Assert.Equal(centerX == null ? 0 : 1, line.Opacity);
			manager.StartAnimation();
			Assert.Equal(1, line.Opacity);
			Assert.Equal(centerX == null ? null : 1.0, scale?.ScaleX);
		}

		[Fact]
		public void TurnsFadeSeriesAndAxesAndSkipAnElementWithoutChildren()
		{
			ChartEffectManager manager = Bind(out Canvas chart);

			// Turns on a series and an axis become a single fade each. CapX, a canvas without
			// children, gets nothing, so only two animations are queued.
			manager.AddSeriesAnimation(ChartEffectAnimation.ClockwiseTurn, 0, 0, 100);
			manager.AddAxisAnimation(AxisTypes.Value, ChartEffectAnimation.CounterClockwiseTurn, 0, 100);
			manager.AddAxisCaptionAnimation(AxisTypes.Category, ChartEffectAnimation.ClockwiseTurn, 0, 100);

			Assert.Equal(new[] { 0.0, 0, 1 }, new[] { manager.Find("S0").Opacity, manager.Axises[1].FrameworkElement.Opacity, manager.Find("CapX").Opacity });
			Assert.Empty(((TransformGroup)manager.Find("CapX").RenderTransform).Children);
			Assert.Equal(2, StoryboardOf(chart).Children.Count);
		}

		[Fact]
		public void ASecondFadeOnOneElementAddsNothing()
		{
			ChartEffectManager manager = Bind(out Canvas chart);

			// ShowLeft on the legend falls back to a fade, which the element already has, so only
			// the first animation, starting at 0, remains.
			manager.AddLegendAnimation(ChartEffectAnimation.OpacityIncreasing, 0, 100);
			manager.AddLegendAnimation(ChartEffectAnimation.ShowLeft, 500, 100);

			Assert.Equal(0, ((DoubleAnimation)Assert.Single(StoryboardOf(chart).Children)).From);
		}

		[Fact]
		public void StartAnimationIsFalseWithNothingToPlay()
		{
			ChartEffectManager manager = Bind(out Canvas chart);
			int completed = 0;
			manager.AnimationComplete += (sender, e) => completed++;

			Assert.False(manager.StartAnimation());
			// Series index 9 is not bound, so nothing is queued and StartAnimation stays false
			// with no completion.
			manager.AddSeriesAnimation(ChartEffectAnimation.GrowingUp, 9, 0, 100);
			Assert.False(manager.StartAnimation());
			Assert.Equal(0, completed);
		}
	}
}
