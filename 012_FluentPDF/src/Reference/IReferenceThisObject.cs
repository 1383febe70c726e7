/*
 * Fluent step that tags this object with a reference name and returns the builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Reference
{
    public interface IReferenceThisObject<out TBuilder> : IFluentInterface
    {
        TBuilder ReferenceForThis(string referenceName);
    }
}
