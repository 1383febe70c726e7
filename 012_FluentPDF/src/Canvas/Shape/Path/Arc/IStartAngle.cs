using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    /// <summary>
    /// Interface for start angle of arc builder
    /// </summary>
    public interface IStartAngle : IFluentInterface
    {
        /// <summary>
        /// Start angle
        /// </summary>
        /// <param name="angle"> angle of the arc start angle, angle positive in anticlockwise direction</param>
        IEndAngle StartAngle(double angle);
    }
}
