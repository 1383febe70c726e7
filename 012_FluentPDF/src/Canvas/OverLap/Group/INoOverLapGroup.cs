/*
 * Fluent group in which each box method takes a start point, then an end point, and returns here.
 */
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Common;

namespace FluentPDF.Canvas.OverLap.Group
{
    public interface INoOverLapGroup : IBuilder<ICanvasBuilder>, IFluentInterface
    {
        IStartPointBuilder<IEndPointBuilder<INoOverLapGroup>> InvalidateBox();

        IStartPointBuilder<IEndPointBuilder<INoOverLapGroup>> ValidateBox();
    }
}
