/*
 * Line styles numbered from 1, so the default 0 has no name.
 */
namespace FluentPDF.Enum
{
    public enum LineStyle
    {
        Solid = 1,
        Dashed = 2
    }
}
