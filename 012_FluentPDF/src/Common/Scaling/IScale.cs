/*
 * Scaling contracts: a scaling builder for each object, a facade that exposes it, and a plain
 * Scale call that returns nothing.
 */
using FluentPDF.Enum;
using FluentPDF.Common.Size;
using FluentPDF.Common;

namespace FluentPDF.Common.Scaling
{
    public interface IScaleObjectBuilder<out TBuilder> :IFluentInterface
    {
        TBuilder ExcludeFromGlobalScaling();

        TBuilder ScaleBy(double scalingFactor);

        /// <summary>
        /// Returns a height step chained to a width step, so height is given before width, and then
        /// the original builder comes back.
        /// </summary>
        IHeightBuilder<IWidthBuilder<TBuilder>> ScaleToSize();

        IHeightBuilder<IWidthBuilder<TBuilder>> MaxSize();

        bool IsExcludedFromGlobalScaling();
    }

    
    public interface IScalingFacade<out TFacade> : IFluentInterface
    {
        IScaleObjectBuilder<TFacade> Scaling { get; }
    }

    public interface IScale
    {
        void Scale(double scalingFactor);
    }
}
