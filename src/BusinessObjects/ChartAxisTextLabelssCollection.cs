/*
 * A list of axis text labels that keeps a reference to the owning axis, which is fixed at
 * construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
   public class ChartAxisTextLabelssCollection : System.Collections.Generic.List<ChartAxisTextLabel>
   {
      public ChartAxis Axis { get; private set; }

      public ChartAxisTextLabelssCollection(ChartAxis axis)
      {
         this.Axis = axis;
      }
   }
}
