/*
 * Fluent step that sets a SectionType value and returns the builder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Common
{
    public interface ISectionTypeBuilder<out TBuilder>
    {
        TBuilder SectionType(SectionType type);
    }
}
