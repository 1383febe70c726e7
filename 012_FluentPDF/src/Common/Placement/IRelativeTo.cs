using FluentPDF.Enum;

namespace FluentPDF.Common.Placement
{
    /// <summary>
    /// Also inherits the box positions from IBoxPositionBuilder, beyond the three corners declared
    /// here.
    /// </summary>
    public interface IRelativeTo<out TBuilder> : IBoxPositionBuilder<TBuilder>, IFluentInterface
    {
        /// <summary>
        /// Add 'RelativeTo' to left bottom corner. This is also the default position. If you Canvas continue this adds 'RelativeTo' to the end position of the previous added object
        /// </summary>
        /// <returns></returns>
        TBuilder LeftBottom();
        /// <summary>
        /// Add 'RelativeTo' to left top corner
        /// </summary>
        /// <returns></returns>
        TBuilder LeftTop();
        /// <summary>
        /// Add 'RelativeTo' to left center
        /// </summary>
        /// <returns></returns>
        TBuilder LeftCenter();
    }
}
