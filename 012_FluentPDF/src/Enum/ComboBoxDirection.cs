/*
 * Combo box directions numbered from 1, so the default 0 has no name.
 */
namespace FluentPDF.Enum
{
    public enum ComboBoxDirection
    {
        Up = 1,
        Down = 2
    }
}
