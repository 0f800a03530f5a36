/*
 * Checks ExtendedTextBlock, which turns TextBlock markup with Run children into one item per piece
 * of text. Each item is a ContentControl whose Grid holds a wrapping Canvas carrying the piece's
 * TextBlock and background. Pieces flow into wrapped lines by TextAlignment and keep their own
 * style over the main one, with superscript and subscript in half-lines. Markup that fails to
 * parse becomes one plain piece.
 */
namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;

	public class FormattedTextTests
	{
		/// <summary>The wrapping Canvas inside an item: item, its Grid, the wrapper.</summary>
		static Canvas WrapperOf(UIElement item)
		{
			return (Canvas)((Grid)((ContentControl)item).Content).Children[0];
		}

		static TextBlock TextOf(UIElement item)
		{
			return (TextBlock)WrapperOf(item).Children[0];
		}

		/// <summary>The host's layout: the first pass sizes each piece of text, the second places the pieces.</summary>
		static void Layout(FrameworkElement block)
		{
			for (int pass = 0; pass < 2; pass++)
			{
				block.Measure(new Size(1000, 1000));
				// Arranging at the desired size makes the slots reflect the block's own
				// measurement rather than the 1000x1000 offer.
				block.Arrange(new Rect(0, 0, block.DesiredSize.Width, block.DesiredSize.Height));
			}
		}

		static Rect Slot(UIElement item)
		{
			return LayoutInformation.GetLayoutSlot((FrameworkElement)item);
		}

		[Fact]
		public void FormatsPiecesWithTheirStylesInWrappedLinesAndClones()
		{
			var block = new ExtendedTextBlock();
			block.SetFormattedText("<TextBlock FontSize='10' Width='100' TextAlignment='Right'>Revenue grew <Run FontWeight='Bold'>12%</Run>" +
				" to 3.4 m<Run BaselineAlignment='Superscript' FontSize='6'>2</Run></TextBlock>");
			Layout(block);

			Assert.Equal(new[] { "Revenue grew ", "12%", "to 3.4 m", "2" }, block.Children.Select(x => TextOf(x).Text));
			Assert.Equal(new[] { 10.0, 10, 10, 6 }, block.Children.Select(x => TextOf(x).FontSize));
			Assert.Equal(FontWeights.Bold, TextOf(block.Children[1]).FontWeight);
			// Line one holds 65 + 15 = 80, so right alignment starts it at 20. Line two holds 40 +
			// 3 = 43 and starts at 57, and its first piece has lost the leading space.
			Assert.Equal(new[] { new Rect(20, 0, 65, 12), new Rect(85, 0, 15, 12), new Rect(57, 12, 40, 12), new Rect(97, 12, 3, 12) },
				block.Children.Select(Slot));

			ExtendedTextBlock clone = block.Clone();
			Assert.Equal(100, clone.Width);
			Assert.Equal(new[] { "Revenue grew ", "12%", "to 3.4 m", "2" }, clone.Children.Select(x => TextOf(x).Text));
			Assert.Equal(FontWeights.Bold, TextOf(clone.Children[1]).FontWeight);

			// New markup replaces the old pieces; justified lines start at the left edge.
			block.SetFormattedText("<TextBlock FontSize='10' Width='100' TextAlignment='Justify'>new</TextBlock>");
			Layout(block);
			Assert.Equal(new Rect(0, 0, 15, 12), Slot(block.Children.Single()));
		}

		[Fact]
		public void ARunsStyleGoesOverTheMainStyle()
		{
			var block = new ExtendedTextBlock();
			block.SetFormattedText("<TextBlock FontSize='12' Foreground='#FF0000FF' FontFamily='Arial' TextDecorations='Underline'>main " +
				"<Run FontSize='8' FontStyle='Italic' Background='#FFFFFF00'>run</Run></TextBlock>");

			TextBlock main = TextOf(block.Children[0]), run = TextOf(block.Children[1]);
			// The run's own FontSize and FontStyle win, while Foreground, FontFamily and
			// TextDecorations come from the main TextBlock.
			Assert.Equal(new[] { 12.0, 8 }, new[] { main.FontSize, run.FontSize });
			Assert.Equal(new[] { FontStyles.Normal, FontStyles.Italic }, new[] { main.FontStyle, run.FontStyle });
			Assert.Equal(Color.FromArgb(255, 0, 0, 255), ((SolidColorBrush)run.Foreground).Color);
			Assert.Equal("Arial", run.FontFamily.Source);
			Assert.Same(TextDecorations.Underline, run.TextDecorations);
			// Background goes on the piece's wrapping Canvas, and a piece without one gets none.
			Assert.Equal(Color.FromArgb(255, 255, 255, 0), ((SolidColorBrush)WrapperOf(block.Children[1]).Background).Color);
			Assert.Null(WrapperOf(block.Children[0]).Background);
		}

		[Fact]
		public void SuperscriptAndSubscriptSitInAHalfLineWithASmallerSize()
		{
			var block = new ExtendedTextBlock();
			block.SetFormattedText("<TextBlock>x<Run BaselineAlignment='Superscript'>2</Run><Run BaselineAlignment='Subscript'>i</Run></TextBlock>");

			// Each string reads row, row span, alignment and size. The plain piece spans both rows
			// at 11, superscript sits at the bottom of row 0 and subscript at the top of row 1,
			// both at 7.
			Assert.Equal(new[] { "0 2 Center 11", "0 1 Bottom 7", "1 1 Top 7" }, block.Children.Select(x =>
				string.Format("{0} {1} {2} {3}", Grid.GetRow(WrapperOf(x)), Grid.GetRowSpan(WrapperOf(x)), WrapperOf(x).VerticalAlignment, TextOf(x).FontSize)));
		}

		[Fact]
		public void NoWrapKeepsOneLineWithAnAutomaticWidth()
		{
			var block = new ExtendedTextBlock();
			block.SetFormattedText("<TextBlock TextWrapping='NoWrap' Width='30' FontSize='10'>aaaa <Run>bbbb</Run></TextBlock>");
			Layout(block);

			// NoWrap drops the set Width of 30, so both pieces stay on one line, 25 + 20 wide.
			Assert.True(double.IsNaN(block.Width));
			Assert.Equal(TextWrapping.NoWrap, block.TextWrapping);
			Assert.Equal(new[] { new Rect(0, 0, 25, 12), new Rect(25, 0, 20, 12) }, block.Children.Select(Slot));
		}

		[Fact]
		public void PlainTextFallsBackToTheRawTextAndClones()
		{
			var block = new ExtendedTextBlock();
			// Not well-formed markup, so the raw string becomes the only piece.
			block.SetFormattedText("Revenue <b>");

			ExtendedTextBlock clone = block.Clone();

			Assert.Equal("Revenue <b>", TextOf(block.Children.Single()).Text);
			Assert.Equal("Revenue <b>", TextOf(clone.Children.Single()).Text);

			// An unclosed Run fails to parse, and the whole string replaces the earlier piece
			// verbatim.
			block.SetFormattedText("<TextBlock>up <Run>12%</TextBlock>");
			Assert.Equal("<TextBlock>up <Run>12%</TextBlock>", TextOf(block.Children.Single()).Text);
		}

		[Theory]
		[InlineData(HorizontalAlignment.Left, 0, 0)]
		[InlineData(HorizontalAlignment.Center, 5, 25)]
		[InlineData(HorizontalAlignment.Right, 10, 50)]
		public void AWrapPanelStartsANewLineAtItsWidthAndAlignsEachLine(HorizontalAlignment alignment, double firstLineX, double secondLineX)
		{
			var panel = new WrapPanel { Width = 100, HorizontalContentAlignment = alignment };
			foreach (Size size in new[] { new Size(60, 10), new Size(30, 10), new Size(50, 20) })
				panel.Children.Add(new Canvas { Width = size.Width, Height = size.Height });
			Layout(panel);

			// 60 + 30 = 90 fits in 100, but adding 50 does not, so the third child starts line two
			// at y 10. Center offsets the lines by (100 - 90) / 2 = 5 and (100 - 50) / 2 = 25, and
			// Right by 10 and 50.
			Assert.Equal(new[] { new Rect(firstLineX, 0, 60, 10), new Rect(firstLineX + 60, 0, 30, 10), new Rect(secondLineX, 10, 50, 20) },
				panel.Children.Select(Slot));
			Assert.Equal(new Size(100, 30), panel.DesiredSize);
		}
	}
}
