/*
 * Horizontal alignment where NotSpecified is 0 and so is the default value.
 */
namespace FluentPDF.Enum
{
    public enum HorizontalAlignment
    {
        NotSpecified = 0,
        Left = 1,
        Center = 2,
        Right = 3,
    }
}
