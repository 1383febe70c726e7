/*
 * Contract with two scale operations that take a factor and one parameterless ScaleCanvasObject
 * call.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Scaling
{
    public interface IScaleCanvasObjects
    {
        void ScaleEverything(double scalingFactor);

        void ScaleEverythingExceptFontSize(double scalingFactor);

        void ScaleCanvasObject();
    }
}
