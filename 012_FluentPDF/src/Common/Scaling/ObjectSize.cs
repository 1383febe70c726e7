/*
 * Holds the target height and width for size-based scaling, filled in through a two-step fluent
 * chain. The interfaces force Height first, which returns the same object as a width builder, and
 * Width then returns the facade. A value never set stays 0.
 */
using FluentPDF.Common.Size;

namespace FluentPDF.Common.Scaling
{
    /// <summary>
    /// A pure data class containing size information
    /// </summary>
    internal class ObjectSize<TFacade> : IHeightBuilder<IWidthBuilder<TFacade>>, IFluentInterface, IWidthBuilder<TFacade>
    {
        private readonly TFacade facade;
        internal  double ObjectHeight;
        internal  double ObjectWidth;

        public ObjectSize(TFacade facade)
        {
            this.facade = facade;
        }

        public IWidthBuilder<TFacade> Height(double height)
        {
            ObjectHeight = height;
            return this;
        }

        public TFacade Width(double width)
        {
            ObjectWidth = width;
            return facade;
        }
    }
}
