/*
 * Vertical alignment where NotSpecified is 0 and so is the default value.
 */
namespace FluentPDF.Enum
{
    public enum VerticalAlignment
    {
        NotSpecified = 0,
        Top = 1,
        Middle = 2,
        Bottom = 3,
    }
}
