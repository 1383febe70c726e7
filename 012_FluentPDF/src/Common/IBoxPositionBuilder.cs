/*
 * Places an object by a LocationRectangle value and returns the builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public interface IBoxPositionBuilder<out T> : IFluentInterface
    {
        T RectanglePosition(LocationRectangle rectangle);
    }
}
