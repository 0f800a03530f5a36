/*
 * Checks ColorTranslator's #AARRGGBB parsing and formatting, and LengthConverter's conversions
 * between unit strings and pixel lengths.
 */
namespace Dorlalix.P5.Silverlight.Controls.Tests
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Media;
	using Dorlalix.P5.Silverlight.Controls.ChartHolder;
	using Xunit;

	public class ConverterTests
	{
		static readonly LengthConverter Length = new LengthConverter();

		[Fact]
		public void ColoursRoundTripAsAARRGGBB()
		{
			Color color = ColorTranslator.Parse("#80FF0A01");

			Assert.Equal(Color.FromArgb(128, 255, 10, 1), color);
			Assert.Equal("#80FF0A01", ColorTranslator.ToString(color));
		}

		[Fact]
		public void AShortOrNonHexColourThrows()
		{
			// A three-digit form throws ArgumentOutOfRangeException; non-hex digits throw
			// FormatException.
			Assert.Throws<ArgumentOutOfRangeException>(() => ColorTranslator.Parse("#FFF"));
			Assert.Throws<FormatException>(() => ColorTranslator.Parse("#GG000000"));
		}

		[Fact]
		public void LengthsConvertFromUnitsAndBackToStrings()
		{
			// At 96 per inch, 12pt is 12 * 96 / 72 = 16, and 2.54cm and 1in are 96. Px values and
			// bare numbers pass unchanged, and Auto becomes NaN.
			Assert.Equal(new object[] { 16.0, 96.0, 96.0, 12.0, double.NaN, 7.0 },
				new[] { "12pt", "2.54cm", "1in", "12px", "Auto", "7" }.Select(x => Length.ConvertFrom(null, CultureInfo.InvariantCulture, x)));
			Assert.Equal(7.0, Length.ConvertFrom(null, CultureInfo.InvariantCulture, 7));
			Assert.Equal("12.5", Length.ConvertTo(null, CultureInfo.InvariantCulture, 12.5, typeof(string)));
			Assert.Equal("Auto", Length.ConvertTo(null, CultureInfo.InvariantCulture, double.NaN, typeof(string)));
		}

		[Fact]
		public void ALengthThatDoesNotParseIsZeroAndOtherTargetsAreOnlyAssigned()
		{
			// The uppercase suffix in "2IN" does not parse and yields 0 without throwing, and null
			// passes through as null.
			Assert.Equal(0.0, Length.ConvertFrom(null, CultureInfo.InvariantCulture, "2IN"));
			Assert.Null(Length.ConvertFrom(null, CultureInfo.InvariantCulture, null));
			// ConvertTo returns the value as is for an object target and null for int.
			Assert.Equal(12.5, Length.ConvertTo(null, CultureInfo.InvariantCulture, 12.5, typeof(object)));
			Assert.Null(Length.ConvertTo(null, CultureInfo.InvariantCulture, 12.5, typeof(int)));
			Assert.False(Length.CanConvertFrom(null, typeof(bool)));
		}
	}
}
