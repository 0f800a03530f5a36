/*
 * Converts colors to and from "#AARRGGBB" hex text by reading or writing four two-digit hex pairs.
 */
using System;
using System.Windows.Media;


namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
   /// <summary>
   /// Статический класс для работы с цветом
   /// </summary>
   public static class ColorTranslator
   {
      /// <summary>
      /// The first character is skipped. "#80FF0000" gives A=128, R=255, G=0, B=0, and text shorter
      /// than nine characters throws.
      /// </summary>
      public static Color Parse(string color)
      {
         return Color.FromArgb(
            byte.Parse(color.Substring(1, 2), System.Globalization.NumberStyles.HexNumber),
            byte.Parse(color.Substring(3, 2), System.Globalization.NumberStyles.HexNumber),
            byte.Parse(color.Substring(5, 2), System.Globalization.NumberStyles.HexNumber),
            byte.Parse(color.Substring(7, 2), System.Globalization.NumberStyles.HexNumber)
         );
      }

      public static string ToString(Color color)
      {
         // The output uses uppercase hex, so Parse reads it back.
         return String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
      }


   }
}
