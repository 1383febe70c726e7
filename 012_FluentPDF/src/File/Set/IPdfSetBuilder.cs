/*
 * Moves the page cursor to x, y and returns the root builder.
 */
using FluentPDF.Common;

namespace FluentPDF.File.Set
{
    public interface IPdfSetBuilder : IFluentInterface
    {
        IPdfBuilder CursorPositionPage(double x, double y);
    }
}
