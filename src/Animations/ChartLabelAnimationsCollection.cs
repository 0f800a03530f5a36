/*
 * Holds the label animations configured for one axis: it supplies the XML element name and builds
 * each animation, stamping it with the owning axis's type. The XML constructor must store the axis
 * before reading, because each created animation reads that axis.
 */
using System.Xml;

using Dorlalix.P5.Silverlight.Controls.BusinessObjects;
namespace Dorlalix.P5.Silverlight.Controls.Animations
{
   public class ChartLabelAnimationsCollection : ChartAnimationsCollectionBase
   {
      //******************************************************************
      /// <summary>
      /// Имя данных анимации в конфигурации харта
      /// </summary>
      const string XML_LABEL_ANIMATION = "LabelAnimation";
      public ChartAxis Axis { get; set; }
      //******************************************************************

      //******************************************************************
      public ChartLabelAnimationsCollection(XmlReader reader, ChartAxis axis)
      {
         // Assign Axis before Initialize, because CreateAnimation dereferences Axis and would
         // throw if it were still null.
         this.Axis = axis;

         Initialize(reader);
      }
      //******************************************************************

      //******************************************************************
      public ChartLabelAnimationsCollection(ChartAxis axis)
      {
         // This constructor reads no XML, so the collection starts empty of configured animations.
         Axis = axis;
      }
      //******************************************************************

      //******************************************************************
      protected override void Initialize(XmlReader reader)
      {
         base.Initialize(reader);
      } 
      //******************************************************************

      //******************************************************************
      protected override ChartAnimationBase CreateAnimation(XmlReader reader)
      {
         // Each label animation reads its own parameters from the same reader position.
         ChartLabelAnimation animation = new ChartLabelAnimation(reader);
         // The owning axis decides the axis type, so a collection built without an axis throws
         // here.
         animation.AxisType = Axis.AxisType;
         return animation;
      }
      //******************************************************************

      //******************************************************************
      protected override string ElementName
      {
         // The name is lowercased, so "LabelAnimation" becomes "labelanimation".
         get { return XML_LABEL_ANIMATION.ToLower(); }
      }
      //******************************************************************


   }
}
