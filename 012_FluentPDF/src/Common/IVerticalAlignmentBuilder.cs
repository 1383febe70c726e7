/*
 * Fluent step that sets vertical alignment and returns the builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public interface IVerticalAlignmentBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder VerticalAlignment(VerticalAlignment verticalAlignment);
    }
}
