namespace Dorlalix.P5.Silverlight.Controls
{
    /// <summary>
    /// Ориентация диаграммы.
    /// </summary>
    public enum ChartOrientation
    {
        /// <summary>
        /// Не определено.
        /// </summary>
        Undefined,

        /// <summary>
        /// Вертикальная ориентация.
        /// </summary>
        Vertical,

        /// <summary>
        /// Горизонтальная ориентация.
        /// </summary>
        Horizontal
    }
}
