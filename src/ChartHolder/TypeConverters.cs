namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
	using System;
	using System.ComponentModel;
	using System.Windows.Markup;

	/// <summary>
	/// Helper methods to simplify implementing a TypeConverter.
	/// </summary>
	internal static class TypeConverters
	{
		/// <summary>
		/// Verifies whether the specified source type can be converted from string or
		/// T.
		/// </summary>
		/// <typeparam name="T">Expected target type.</typeparam>
		/// <param name="sourceType">Specified source type to be converted from.</param>
		/// <returns>True if able to be converted; false otherwise.</returns>
		internal static bool CanConvertFrom<T>(Type sourceType)
		{
			if (sourceType == null)
			{
				throw new ArgumentNullException("sourceType");
			}

			// String is always accepted, as are T and any type derived from T.
			return sourceType == typeof(string) || typeof(T).IsAssignableFrom(sourceType);
		}

		/// <summary>
		/// Returns the given value object if it already is of type T; otherwise null.
		/// </summary>
		/// <typeparam name="T">Expected target type.</typeparam>
		/// <param name="converter">TypeConverter to be taken advantage of.</param>
		/// <param name="value">The object to convert to T.</param>
		/// <returns>The converted object.</returns>
		internal static object ConvertFrom<T>(TypeConverter converter, object value)
		{
			// No conversion is done here. A value of another type yields null rather than an
			// exception.
			if (value is T)
			{
				return value;
			}

			return null;
		}

		/// <summary>
		/// Verifies whether the specified source type can be converted from T or string.
		/// </summary>
		/// <typeparam name="T">Expected source type.</typeparam>
		/// <param name="destinationType">Specified type to verify whether the converter can convert to.</param>
		/// <returns>True if able to be converted; false otherwise.</returns>
		internal static bool CanConvertTo<T>(Type destinationType)
		{
			if (destinationType == null)
			{
				throw new ArgumentNullException("destinationType");
			}

			// The check runs in the opposite direction from CanConvertFrom: the destination must
			// accept a T. For example, object accepts double.
			return destinationType == typeof(string) || destinationType.IsAssignableFrom(typeof(T));
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified
		/// context and culture information.
		/// </summary>
		/// <param name="converter">The TypeConverter to take advantage of.</param>
		/// <param name="value">The Length to convert.</param>
		/// <param name="destinationType">The type to which to convert the instance.</param>
		/// <returns>The converted object.</returns>
		internal static object ConvertTo(TypeConverter converter, object value, Type destinationType)
		{
			if (destinationType == null)
			{
				throw new ArgumentNullException("destinationType");
			}

			// A null value always ends as null, including when the destination is a value type,
			// because the assignability check below needs a non-null value.
			if (value == null && !destinationType.IsValueType)
			{
				return null;
			}

			// Only an identity or widening reference assignment is returned. No real type
			// conversion happens.
			if (value != null && destinationType.IsAssignableFrom(value.GetType()))
			{
				return value;
			}

			// Callers must handle null, because an unsupported pair never throws.
			return null;
		}
	}
}
