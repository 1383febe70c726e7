/*
 * Path drawing operations numbered 1 to 5; the default 0 names no command.
 */
namespace FluentPDF.Enum
{
    public enum PDFPathCommand
    {
        MoveTo = 1,
        LineTo = 2,
        Arc = 3,
        Circle = 4,
        Close = 5
    }
}
