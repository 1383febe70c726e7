using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Common
{
    /// <summary>
    /// Interface for setting the end points of objects
    /// </summary>
    public interface IEndPointBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Set end point of element
        /// </summary>
        /// <param name="x">x - coordinate</param>
        /// <param name="y">y - coordinate</param>
        TBuilder EndPoint(double x, double y);
        
        /// <summary>
        /// Set relative end position of element 
        /// </summary>
        /// <returns>Interface where the relative position reference can be set</returns>
        IRelativeToName<TBuilder> EndPoint();
    }
}
