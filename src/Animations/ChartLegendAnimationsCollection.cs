using System.Xml;
using Dorlalix.P5.Silverlight.Controls.ChartHolder;

namespace Dorlalix.P5.Silverlight.Controls.Animations
{
   /// <summary>
   /// Класс для работы с анимацией, применяемой к диаграмме
   /// </summary>
   public class ChartLegendAnimationsCollection : ChartAnimationsCollectionBase
   {
      //******************************************************************
      /// <summary>
      /// Имя данных анимации легенды в конфигурации диаграммы
      /// </summary>
      const string XML_LEGEND_ANIMATION = "LegendAnimation";
      //******************************************************************

      //******************************************************************
      public ChartLegendAnimationsCollection()
      {
      }
      //******************************************************************

      //******************************************************************
      /// <summary>
      /// Конструктор
      /// </summary>
      public ChartLegendAnimationsCollection(XmlReader reader)
      {
         // Reads the legend animations from the reader at construction; the parameterless
         // constructor leaves the collection empty.
         Initialize(reader);
      } 
      //******************************************************************

      //******************************************************************
      /// <summary>
      /// Создает анимацию легенды по записи в конфигурационном XML
      /// </summary>
      /// <param name="reader">Запись в конфигурационном XML.</param>
      /// <returns>Созданная анимация.</returns>
      protected override ChartAnimationBase CreateAnimation(XmlReader reader)
      {
         // Legend animations have no axis, so the element needs nothing beyond the base
         // parameters.
         return new ChartLegendAnimation(reader);
      }
      //******************************************************************

      //******************************************************************
      protected override string ElementName
      {
         // Lowercase "legendanimation" is the name matched in the configuration.
         get { return XML_LEGEND_ANIMATION.ToLower(); }
      }
      //******************************************************************
   }
}
