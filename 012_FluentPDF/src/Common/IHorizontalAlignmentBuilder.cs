using FluentPDF.Enum;

namespace FluentPDF.Common
{
    /// <summary>
    /// Interface for HorizontalAlignmentBuilder
    /// </summary>
    public interface IHorizontalAlignmentBuilder<out TBuilder> : IFluentInterface
    {
        /// <summary>
        /// Set the alignment of the HorizontalAlignment
        /// </summary>
        /// <param name="horizontalAlignment">HorizontalAlignment</param>
        /// <returns>HorizontalAlignment</returns>
        TBuilder HorizontalAlignment(HorizontalAlignment horizontalAlignment);
    }
}
