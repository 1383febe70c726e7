using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Common
{
    /// <summary>
    /// For setting the start value of object 
    /// </summary>
    public interface IStartValueBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Set start value
        /// </summary>
        /// <param name="value">value or height</param>
        /// <returns>Builder</returns>
        TBuilder StartValue(double value);
    }
}
