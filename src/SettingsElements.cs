/*
 * Lists settings element kinds, valued 2 to 10. The default, zero, matches no named member.
 */
namespace Dorlalix.P5.Silverlight.Controls
{
    public enum SettingsElements
    {
        Labels = 2,
        Legend = 3,
        Axises = 4,
        AxisHeaders = 5,
        AxisCaptions = 6,
        DiagramCaption = 7,
        DiagramLabels = 8,
        Series = 9,
        PlotArea = 10
    }
}
