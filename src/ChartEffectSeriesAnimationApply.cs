namespace Dorlalix.P5.Silverlight.Controls
{
    /// <summary>
    /// Определяет как применять анимацию (отдельно для каждой серии или сразу для всех серий)
    /// </summary>
    public enum ChartEffectSeriesAnimationApply
    {
        /// <summary>
        /// Runs the chosen animation separately for each series.
        /// </summary>
        EachSeries,

        /// <summary>
        /// Runs one animation for all series together.
        /// </summary>
        AllSeries,
    }
}
