/*
 * Sets the line style and a point marker style; markers are filled unless filled is false.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common.Style
{
    public interface ILineStyleBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder LineStyle(LineStyle inputLineStyle);
        TBuilder PointStyle(PointStyle pointStyle, bool filled = true);
    }
}
