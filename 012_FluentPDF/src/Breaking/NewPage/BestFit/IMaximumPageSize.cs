/*
 * Sets the maximum paper size and returns to TBuilder.
 */
using FluentPDF.Enum;

namespace FluentPDF.Breaking.NewPage.BestFit
{
    public interface IMaximumPageSize<out TBuilder>
    {
        TBuilder SetMaximumPaperSize(PaperSize maximumPaperSize);
    }
}
