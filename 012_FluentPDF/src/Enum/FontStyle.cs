/*
 * Styles numbered 1 to 8; each combined style is its own member, not a set of flags.
 */
namespace FluentPDF.Enum
{
    public enum FontStyle
    {
        Normal = 1,
        Bold = 2,
        Italic = 3,
        UnderLine = 4,
        BoldItalic = 5,
        BoldUnderLine = 6,
        ItalicUnderLine = 7,
        All = 8,
    }
}
