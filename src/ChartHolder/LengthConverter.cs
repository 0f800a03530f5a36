namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// Provides a TypeConverter to convert Length objects to and from various other representations.
	/// </summary>
	public class LengthConverter : TypeConverter
	{
		/// <summary>
		/// Scale factors to pixels at 96 per inch. For example, 1cm is about 37.8 px and 12pt is 16
		/// px. No suffix ends with another suffix, so the order of this dictionary does not change
		/// which one matches.
		/// </summary>
		private static Dictionary<string, double> UnitToPixelConversions =
			new Dictionary<string, double>() { { "px", 1.0 }, { "in", 96.0 }, { "cm", 96.0 / 2.54 }, { "pt", 96.0 / 72.0 } };

		/// <summary>
		/// Returns whether this type converter can convert an object of the given type to the
		/// type of this type converter, using the specified context.
		/// </summary>
		/// <param name="typeDescriptorContext">The ITypeDescriptorContext</param>
		/// <param name="sourceType">The Type to convert from.</param>
		/// <returns>
		/// True if this converter can convert from the provided type, false if not.
		/// </returns>
		public override bool CanConvertFrom(ITypeDescriptorContext typeDescriptorContext, Type sourceType)
		{
			// A null sourceType gives TypeCode.Empty and returns false. This differs from the
			// TypeConverters helpers, which throw on null. Byte, SByte, Char and Boolean are not
			// accepted.
			switch (Type.GetTypeCode(sourceType))
			{
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
				case TypeCode.String:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Converts the given value to the type of this converter.
		/// </summary>
		/// <param name="typeDescriptorContext">The ITypeDescriptorContext for this call.</param>
		/// <param name="cultureInfo">The CultureInfo which is respected when converting.</param>
		/// <param name="source">The object to convert to a Length.</param>
		/// <returns></returns>
		public override object ConvertFrom(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object source)
		{
			// A null value results in null.
			if (source == null)
			{
				return null;
			}

			string stringValue = source as string;
			if (stringValue != null)
			{
				// "Auto" results in Double.NaN.
				if (string.Compare(stringValue, "Auto", StringComparison.OrdinalIgnoreCase) == 0)
				{
					return Double.NaN;
				}

				// The input string is parsed to see if it matches any of the possible unit strings.  If it
				// does then we convert the unit type and the value into the associated Length.
				string unit = stringValue;
				double scaleFactor = 1.0;
				foreach (KeyValuePair<string, double> pair in UnitToPixelConversions)
				{
					// The suffix match is ordinal and case-sensitive. "2IN" keeps the letters,
					// fails to parse and yields 0.0. A string with no unit is read as pixels.
					if (unit.EndsWith(pair.Key, StringComparison.Ordinal))
					{
						scaleFactor = pair.Value;
						unit = stringValue.Substring(0, unit.Length - pair.Key.Length);
						break;
					}
				}

				try
				{
					// Example: "2.54cm" gives 96/2.54 * 2.54 = 96. A null culture means the
					// current culture, so "1,5" and "1.5" parse differently by locale. An empty
					// number part such as "px" gives 0.0.
					return scaleFactor * Convert.ToDouble(unit, cultureInfo);
				}
				catch (FormatException)
				{
					// Unparsable values result in zero.
					return 0.0;
				}
			}

			// Numeric sources are converted directly with no unit scaling. A source that is not
			// IConvertible makes Convert throw.
			return Convert.ToDouble(source, cultureInfo);
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="typeDescriptorContext">The ITypeDescriptorContext for this call.</param>
		/// <param name="destinationType">The Type to convert to.</param>
		/// <returns>
		/// True if this converter can perform the pass the given type, false if not.
		/// </returns>
		public override bool CanConvertTo(ITypeDescriptorContext typeDescriptorContext, Type destinationType)
		{
			// The destination must be string or a type that can hold a double, such as object. A
			// null destination throws.
			return TypeConverters.CanConvertTo<double>(destinationType);
		}
		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="typeDescriptorContext">The ITypeDescriptorContext for this call.</param>
		/// <param name="cultureInfo">A CultureInfo.  If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Length to convert.</param>
		/// <param name="destinationType">The type to which to convert the Length instance.</param>
		/// <returns>
		/// The object representation of the given Length.
		/// </returns>
		public override object ConvertTo(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object value, Type destinationType)
		{
			if (value is double)
			{
				double length = (double)value;
				if (destinationType == typeof(string))
				{
					// NaN is the value ConvertFrom produces for "Auto", so it is written back as
					// "Auto" to keep the round trip.
					if (!NumericExtensions.IsNaN(length))
					{
						return Convert.ToString(length, cultureInfo);
					}

					return "Auto";
				}
			}

			// Values that are not double, and destinations other than string, go to the helper. It
			// returns the value only if it is already assignable, and null otherwise.
			return TypeConverters.ConvertTo(this, value, destinationType);
		}
	}
}
