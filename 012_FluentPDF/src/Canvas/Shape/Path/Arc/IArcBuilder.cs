using FluentPDF.Canvas.Shape.Path.Circle;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    /// <summary>
    /// An arc of a path: centre, radius, start angle and end angle, in that order.
    /// </summary>
    public interface IArcBuilder : ICenterBuilder<IRadiusBuilder<IStartAngle>>, IRadiusBuilder<IStartAngle>, IStartAngle,
        IEndAngle
    {
    }
}
