using System.Xml;

using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
namespace Dorlalix.P5.Silverlight.Controls.Animations
{
   /// <summary>
   /// Представляет анимацию заголовков постоянных осей.
   /// </summary>
   public class ChartAxisHeaderAnimation : ChartAnimationBase
   {
      /// <summary>
      /// Конструктор.
      /// </summary>
      public ChartAxisHeaderAnimation()
         : base()
      {
      }

      /// <summary>
      /// Конструктор.
      /// </summary>
      /// <param name="reader">Запись в конфигурационном XML, из которой получаются параметры для создания анимации.</param>
      public ChartAxisHeaderAnimation(XmlReader reader)
         : base()
      {
         // Reads the settings from the XML at construction, so the reader must be positioned on
         // the animation element.
         Read(reader);
      }

      /// <summary>
      /// Возвращает или устанавливает тип оси.
      /// </summary>
      public AxisTypes AxisType { get; set; }

      /// <summary>
      /// При переопределении в наследующем классе считывает значения всех необходимых параметров из записи XML.
      /// </summary>
      /// <param name="reader">Запись в конфигурационном XML, из которой получаются параметры.</param>
      protected override void Read(XmlReader reader)
      {
         // The header animation reads only the base parameters; AxisType is not read from the XML
         // and must be set by the caller.
         base.Read(reader);
      }

      /// <summary>
      /// При переопределеннии в наследующем классе выполняет наложение данной анимации на графические элементы заголовков осей, на которых необходимо выполнить эффект.
      /// </summary>
      /// <param name="manager">Менеджер применения эффектов к диаграмме.</param>
      protected override void ApplyAnimation(ChartHolder.ChartEffectManager manager)
      {
         // Hands the effect to the manager for the headers of the axes of type AxisType, using the
         // timing read from the XML.
         manager.AddAxisHeadersAnimation(AxisType, AnimationType, BeginTime, Duration);
      }
   }
}
