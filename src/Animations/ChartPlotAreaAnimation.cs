using System.Xml;

using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
namespace Dorlalix.P5.Silverlight.Controls.Animations
{
   /// <summary>
   /// Представляет анимацию области диаграммы (осей).
   /// </summary>
   public class ChartPlotAreaAnimation : ChartAnimationBase
   {
      /// <summary>
      /// Конструктор.
      /// </summary>
      public ChartPlotAreaAnimation()
         : base()
      {
      }

      /// <summary>
      /// Конструктор.
      /// </summary>
      /// <param name="reader">Запись в конфигурационном XML, из которой получаются параметры для создания анимации.</param>
      public ChartPlotAreaAnimation(XmlReader reader)
         : base()
      {
         // Reads the timing and type from the XML at construction; this class adds no parameters
         // of its own.
         Read(reader);
      }

      /// <summary>
      /// При переопределеннии в наследующем классе выполняет наложение данной анимации на графический элемент области диаграммы, на которой необходимо выполнить эффект.
      /// </summary>
      /// <param name="manager">Менеджер применения эффектов к диаграмме.</param>
      protected override void ApplyAnimation(ChartHolder.ChartEffectManager manager)
      {
         // The plot area has a single target, so no axis type is passed.
         manager.AddPlotAreaAnimation(AnimationType, BeginTime, Duration);
      }
   }
}
