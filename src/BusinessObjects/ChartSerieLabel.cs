using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
   /// <summary>
   /// Представляет метку серии, получаемую с сервера.
   /// </summary>
   public class ChartSerieLabel : ChartObjectBase
   {
      /// <summary>
      /// Конструктор
      /// </summary>
      /// <param name="frameworkElement">Элемент шаблона по которому получается метка.</param>
      /// <param name="element">Element элемент, вернувшийся с сервера.</param>
      public ChartSerieLabel(FrameworkElement frameworkElement, XElement element)
         : base(frameworkElement, element)
      {
         // Bounds are set only when the template element is a Canvas; otherwise the base class
         // decides them.
         if (frameworkElement is Canvas)
         {
            Canvas can = frameworkElement as Canvas;
            // Takes the first TextBlock child; with no TextBlock, tx is null and reading its
            // position throws.
            TextBlock tx = can.Children.FirstOrDefault(x => (x is TextBlock)) as TextBlock;
            // Size is the larger of actual and declared size, with NaN read as 0. An unset Width
            // (NaN) with ActualWidth 40 gives a width of 40.
            Bounds = new Rect(Canvas.GetLeft(tx), Canvas.GetTop(tx), System.Math.Max(double.IsNaN(tx.ActualWidth) ? 0.0 : tx.ActualWidth, double.IsNaN(tx.Width) ? 0.0 : tx.Width), System.Math.Max(double.IsNaN(tx.ActualHeight) ? 0.0 : tx.ActualHeight, double.IsNaN(tx.Height) ? 0.0 : tx.Height));
         }
      }
   }
}
