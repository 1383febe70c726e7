using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Force
{
    /// <summary>
    /// Interface to define the max line force in connection with all factors
    /// </summary>
    public interface IAbsoluteForce : IFluentInterface
    {
        /// <summary>
        /// Absolute line force
        /// </summary>
        /// <returns>Absolute line force</returns>
        double AbsoluteForce();
    }
}
