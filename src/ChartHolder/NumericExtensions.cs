namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
	using System;

	/// <summary>
	/// Сравнения чисел с плавающей точкой для расчёта размеров.
	/// </summary>
	internal static class NumericExtensions
	{
		/// <summary>
		/// Разница, меньше которой два размера считаются равными.
		/// </summary>
		private const double Epsilon = 1e-6;

		/// <summary>
		/// Проверяет, является ли значение NaN (в том числе "Auto" для длины).
		/// </summary>
		public static bool IsNaN(double value)
		{
			return double.IsNaN(value);
		}

		/// <summary>
		/// Проверяет, что left больше right больше чем на погрешность округления.
		/// </summary>
		public static bool IsGreaterThan(double left, double right)
		{
			return left - right > Epsilon;
		}
	}
}
