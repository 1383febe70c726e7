/*
 * Reference corners numbered 1 to 3, matching the IRelativeTo builder methods.
 */
namespace FluentPDF.Enum
{
    public enum RelativeTo
    {
        LeftBottom = 1,
        LeftTop = 2,
        LeftCenter = 3
    }
}
