/*
 * Names the animation effects a chart can apply. Members take implicit values counting up from
 * zero in declaration order, so OpacityIncreasing is the default.
 */
namespace Dorlalix.P5.Silverlight.Controls
{
    public enum ChartEffectAnimation
    {
        OpacityIncreasing,
        GrowingUp,
        GrowingDown,
        GrowingLeft,
        GrowingRight,
        MovementUp,
        MovementDown,
        MovementLeft,
        MovementRight,
        ClockwiseTurn,
        CounterClockwiseTurn,
        ShowLeft,
        ShowRight,
        HideLeft,
        HideRight
    }
}
