using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.Circle
{
    /// <summary>
    /// Interface for radius of the circle builder
    /// </summary>
    public interface IRadiusBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Radius
        /// </summary>
        /// <param name="inputRadius">radius</param>
        /// <returns>circle builder</returns>
        TBuilder Radius(double inputRadius);
    }
}
