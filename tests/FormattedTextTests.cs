namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;

	public class FormattedTextTests
	{
		/// <summary>The TextBlock inside an item: item, its Grid, the wrapping Canvas, the text.</summary>
		static TextBlock TextOf(UIElement item)
		{
			var wrapper = (Canvas)((Grid)((ContentControl)item).Content).Children[0];
			return (TextBlock)wrapper.Children[0];
		}

		[Fact]
		public void PlainTextFallsBackToTheRawTextAndClones()
		{
			var block = new ExtendedTextBlock();
			block.SetFormattedText("Revenue <b>");

			ExtendedTextBlock clone = block.Clone();

			Assert.Equal("Revenue <b>", TextOf(block.Children.Single()).Text);
			Assert.Equal("Revenue <b>", TextOf(clone.Children.Single()).Text);
		}
	}
}
