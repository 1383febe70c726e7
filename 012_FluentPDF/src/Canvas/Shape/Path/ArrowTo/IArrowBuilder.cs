using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path.ArrowTo
{
    /// <summary>
    /// Interface for setting the arrow head
    /// </summary>
    public interface IArrowBuilder : IArrowSizeBuilder<IPathBuilder>, IFluentInterface,
        IOffsetBuilder<IArrowBuilder>
    {
        /// <summary>
        /// Arrowhead and therefore the full arrow points to the given point rather than pointing away
        /// </summary>
        /// <returns>arrow setting</returns>
        IArrowBuilder ToWardOtherPoint();

        /// <summary>
        /// Arrowhead and therefore the full arrow comes from the next given point rather than pointing towards it
        /// </summary>
        /// <returns>arrow setting</returns>
        IArrowBuilder ArrowComesFromNextPoint();

        /// <summary>
        /// Set the width of the arrow.
        /// Not setting, arrow width is 4
        /// </summary>
        /// <param name="lineWidth">width of the pdf arrow</param>
        /// <returns>arrow setting</returns>
        IArrowBuilder ArrowLineWidth(double lineWidth);

        /// <summary>
        /// Set the width of the arrow in millimeter.
        /// Not setting, arrow width is 4
        /// </summary>
        /// <param name="lineWidth">width of the pdf arrow</param>
        /// <returns>arrow setting</returns>
        IArrowBuilder ArrowLineWidthMillimeter(double lineWidth);
    }
}
