namespace Dorlalix.P5.Silverlight.Controls
{
    /// <summary>
    /// Вид диаграммы.
    /// </summary>
    public enum ChartStyle
    {
        /// <summary>
        /// Не определено.
        /// </summary>
        Undefined, 
        
        /// <summary>
        /// Абсолютное значение диаграммы.
        /// </summary>
        Absolute, 

        /// <summary>
        /// Относительное значение диаграммы, когда значениями всех серий являются процентные части 
        /// одной серии элементов.
        /// </summary>
        Relative,

        /// <summary>
        /// Значение в процентах, когда значениями всех серий являются суммы и их записи в 100%.
        /// </summary>
        Percent
    }
}
