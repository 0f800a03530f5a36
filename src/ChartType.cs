/*
 * Lists chart kinds. Undefined has value zero and is the default.
 */
namespace Dorlalix.P5.Silverlight.Controls
{
    public enum ChartType
    {
        Undefined,
        Lines,
        Bars,
        Areas,
        Multiply,
        Circles,
        Radar
    }
}
