/*
 * Scaling choices for a canvas builder. Each returns the canvas facade, except ScaleToSizeAtBuild,
 * which first allows minimum and maximum limits through IScaleLimit.
 */
using FluentPDF.Canvas.Scaling;


namespace FluentPDF.Canvas.Scaling
{
    public interface IScaleCanvasBuilder
    {
        IScaleLimit ScaleToSizeAtBuild(double width, double height);

        ICanvasBuilderFacade ScaleAtBuild(double scalingFactor);

        ICanvasBuilderFacade ScaleAtBuildExceptFontSize(double scalingFactor);

        ICanvasBuilderFacade ScaleAdded(double scalingFactor, bool scaleEverything);

        ICanvasBuilderFacade ScaleAddedExceptFontSize(double scalingFactor);
    }
}
