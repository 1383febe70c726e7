/*
 * Chains maximum and minimum scale limits in any order; Build returns the canvas facade.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Scaling
{
    public interface IScaleLimit : IBuilder<ICanvasBuilderFacade>, IFluentInterface
    {
        IScaleLimit MaximumScaleSize(double max);

        IScaleLimit MinimumScaleSize(double min);
    }
}
