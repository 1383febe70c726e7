/*
 * Read-only two-coordinate point that can be converted into a PdfPoint.
 */
namespace FluentPDF.Common
{
    public interface IPoint
    {
        double X { get; }
        double Y { get; }

        PdfPoint CastToPdfPoint();
    }
}
