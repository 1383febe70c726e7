/*
 * Fluent step that sets horizontal text alignment and returns the builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public interface ITextAlignmentBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder TextAlignment(HorizontalAlignment horizontalAlignment);
    }
}
