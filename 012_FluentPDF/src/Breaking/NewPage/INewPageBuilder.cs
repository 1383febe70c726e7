/*
 * Each method starts a page chain. Plain NewPage returns at once, a paper size leads on to
 * orientation, a custom size goes through width and then height, and a best-fit page goes through
 * width, height and then IBestFitPage.
 */
using FluentPDF.Breaking.NewPage.BestFit;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Breaking.NewPage
{
    public interface INewPageBuilder: IFluentInterface
    {
        IPdfBuilder NewPage();
        IOrientationBestFitBuilder<IPdfBuilder> NewPage(PaperSize paperSize);
        INewPageWidthBuilder<INewPageHeightBuilder<IPdfBuilder>> OtherPageSize();
        IWidthBuilder<IHeightBuilder<IBestFitPage>> NewBestFitPage();
    }
}
