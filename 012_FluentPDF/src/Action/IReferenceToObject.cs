/*
 * Links to an object by its reference name and returns to the calling builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Action
{
    public interface IReferenceToObject<out TBuilder> : IFluentInterface
    {
        TBuilder ReferenceTo(string referenceName);
    }
}
