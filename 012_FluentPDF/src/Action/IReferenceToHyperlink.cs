/*
 * Attaches a hyperlink string and returns to the calling builder.
 */
using FluentPDF.Common;

namespace FluentPDF.Action
{
    public interface IReferenceToHyperlink<out TBuilder> : IFluentInterface
    {
        TBuilder Hyperlink(string hyperlink);
    }
}
