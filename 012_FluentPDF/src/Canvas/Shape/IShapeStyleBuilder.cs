using FluentPDF.Common;
using FluentPDF.Common.Style;

namespace FluentPDF.Canvas.Shape
{
    /// <summary>
    /// The style of a drawn path: fill, stroke, line width and style, opacity and fill rule, plus
    /// moving or turning the path, before it goes back to its canvas.
    /// </summary>
    public interface IShapeStyleBuilder : IDefaultBuildCanvas<IShapeStyleBuilder>, IRotationBuilder<IShapeStyleBuilder>,
        ITranslationBuilder<IShapeStyleBuilder>, ILineStyleBuilder<IShapeStyleBuilder>, IEvenOddBuilder<IShapeStyleBuilder>,
        IOpacityBuilder<IShapeStyleBuilder>, IFillBuilder<IShapeStyleBuilder>, IStrokeBuilder<IShapeStyleBuilder>,
        ILineWidthBuilder<IShapeStyleBuilder>
    {
    }
}
