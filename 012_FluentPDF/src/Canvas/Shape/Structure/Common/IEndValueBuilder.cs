using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Common
{
    /// <summary>
    /// For setting the end value of object 
    /// </summary>
    public interface IEndValueBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Set end value
        /// </summary>
        /// <param name="value">value or height</param>
        /// <returns>BuilderFacade</returns>
        TBuilder EndValue(double value);
    }
}
