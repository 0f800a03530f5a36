/*
 * Lists the axis kinds. Undefined has value zero, so it is the default.
 */
namespace Dorlalix.P5.Silverlight.Controls.BusinessObjects
{
    public enum AxisTypes
    {
        Undefined,
        Category,
        Value,
        Value2,
        Secondary
    }
}
