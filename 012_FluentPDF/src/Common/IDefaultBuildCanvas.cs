using FluentPDF.Canvas;
using FluentPDF.Common.Scaling;

namespace FluentPDF.Common
{
    /// <summary>
    /// A canvas object that can also be scaled and is finished by going back to its canvas.
    /// </summary>
    public interface IDefaultBuildCanvas<out TBuilder> : IDefaultCanvas<TBuilder>, IScalingFacade<TBuilder>,
        IBuilder<ICanvasBuilderFacade>
    {
    }
}
