namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
    /// <summary>
    /// Представляет интерфейс коллекции меток оси.
    /// </summary>
    public class ChartAxisLabelsCollection : System.Collections.Generic.List<ChartAxisLabel>
    {
        /// <summary>
        /// Ось, которая содержит данную меку.
        /// </summary>
        public ChartAxis Axis { get; private set; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="axis">Ось, которая содержит метки.</param>
        public ChartAxisLabelsCollection(ChartAxis axis)
        {
            // The axis is fixed at construction, so every label in the collection refers to the
            // same axis.
            this.Axis = axis;
        }
    }
}
