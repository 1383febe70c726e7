/*
 * Restricts directions or areas, with each call returning TBuilder. A call can lock one axis
 * direction, allow only a given direction, lock from the centre point, or mark a rectangle between
 * a minimum and a maximum point as invalid or valid.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.OverLap
{
    public interface IOptimizeDirectionBuilder<out TBuilder>
    {
        TBuilder LockNegativeX();
        TBuilder LockPositiveX();
        TBuilder LockNegativeY();
        TBuilder LockPositiveY();
        TBuilder OnlyThisDirection(PdfPoint direction);
        TBuilder IsLockedFromCenterPoint();
        TBuilder InvalidArea(PdfPoint minimumPoint, PdfPoint maximumPoint);
        TBuilder ValidArea(PdfPoint minimumPoint, PdfPoint maximumPoint);
    }

    
}
