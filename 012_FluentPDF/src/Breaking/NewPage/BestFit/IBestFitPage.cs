/*
 * Takes a maximum paper size and an orientation, and AddPage ends the chain at the PDF builder.
 */
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.File;

namespace FluentPDF.Breaking.NewPage.BestFit
{
    public interface IBestFitPage : IMaximumPageSize<IBestFitPage>, IOrientationBuilder<IBestFitPage>, IFluentInterface
    {
        IPdfBuilder AddPage();
    }
}
