/*
 * Reports a box through its lower-left and upper-right corner points.
 */
namespace FluentPDF.Common
{
    public interface IBoundingBox : IFluentInterface
    {
        PdfPoint LeftLowerCorner ();

        PdfPoint RightTopCorner ();
    }
}
