using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    /// <summary>
    /// Interface for end angle of arc builder
    /// </summary>
    public interface IEndAngle : IFluentInterface
    {
        /// <summary>
        /// End Angle
        /// </summary>
        /// <param name="angle">angle of the arc end angle, angle positive in anticlockwise direction</param>
        /// <returns>pdf path for other object to build</returns>
        IPathBuilder EndAngle(double angle);
    }
}
