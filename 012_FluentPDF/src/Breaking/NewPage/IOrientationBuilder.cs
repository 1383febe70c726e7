/*
 * Choosing an orientation ends the chain at TBuilder. The best-fit variant instead takes the
 * content width and height.
 */
using FluentPDF.Common;

namespace FluentPDF.Breaking.NewPage
{
    public interface IOrientationBuilder<out TBuilder>: IFluentInterface
    {
        TBuilder IsLandScape();
        TBuilder IsPortrait();
    }

    public interface IOrientationBestFitBuilder<out TBuilder>: IOrientationBuilder<TBuilder>, IFluentInterface
    {
        TBuilder BestFitOrientation(double contentWidth, double contentHeight);
    }
}
