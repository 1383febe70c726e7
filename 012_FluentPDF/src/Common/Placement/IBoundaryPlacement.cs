/*
 * Places an item at a LocationRectangle anchor, inside or outside the graph boundary.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common.Placement
{
    public interface IBoundaryPlacement<out T> : IFluentInterface
    {
        T InsideGraphBoundary(LocationRectangle location);
        T OutsideGraphBoundary(LocationRectangle location);
    }
}
