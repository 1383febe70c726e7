using FluentPDF.Canvas.OverLap;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Common;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace FluentPDF.Canvas.Shape.Structure.Dimensioning
{
    /// <summary>
    /// Interface to define the engineering dimension
    /// </summary>
    public interface IDimensionBuilder : IStartPointBuilder<IEndPointBuilder<IDimensionBuilder>>,
        IEndPointBuilder<IDimensionBuilder>, IDefaultBuildCanvas<IDimensionBuilder>,
        IActionBuilder<IDimensionBuilder>, IBuilder<ICanvasBuilderFacade>, IAppendText<IDimensionBuilder>,
        ITextStyleBuilderFacade<IDimensionBuilder>, INoOverlapGroupObject<IDimensionBuilder>
    {
        /// <summary>
        /// Set dimension above the structure
        /// </summary>
        /// <returns>builder</returns>
        IDimensionBuilder Above();
    }
}
