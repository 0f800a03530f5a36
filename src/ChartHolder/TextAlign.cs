/*
 * Text alignment kinds with fixed explicit values 0 through 7. Subscript is the default.
 */
namespace Dorlalix.P5.Silverlight.Controls.ChartHolder
{
    public enum TextAlign
    {
        Subscript = 0,
        Superscript = 1,
        Normal = 2,
        Center = 3,
        Top = 4,
        Bottom = 5,
        TextTop = 6,
        TextBottom = 7
    }
}
