using FluentPDF.Common;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Content.InCircle
{
    /// <summary>
    /// Text in a circle on a canvas: its point, which side of the circle sits on it, the text and
    /// its style.
    /// </summary>
    public interface ICanvasCircleContentBuilder : IInsertionPointBuilder<ICanvasCircleContentBuilder>,
        IBoxPositionBuilder<ICanvasCircleContentBuilder>, IAppendText<ICanvasCircleContentBuilder>,
        ITextStyleBuilderFacade<ICanvasCircleContentBuilder>, IDefaultBuildCanvas<ICanvasCircleContentBuilder>
    {
    }
}
