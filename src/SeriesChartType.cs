/*
 * Per-series drawing kind with no undefined member. The default is Line.
 */
namespace Dorlalix.P5.Silverlight.Controls
{
    public enum SeriesChartType
    {
        Line,
        Bar,
        Area
    }
}
