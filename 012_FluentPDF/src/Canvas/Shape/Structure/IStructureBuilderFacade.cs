using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Dimensioning;
using FluentPDF.Canvas.Shape.Structure.Force;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure
{
    /// <summary>
    /// Interface for structure elements
    /// </summary>
    public interface IStructureBuilderFacade : IFluentInterface
    {
        /// <summary>
        /// Create a dimension of the structure.
        /// From the start point to the end point.
        /// </summary>
        /// <returns>start point</returns>
        IStartPointBuilder<IEndPointBuilder<IDimensionBuilder>> DimensionLine();

        /// <summary>
        /// Forces onto structure elements
        /// </summary>
        /// <returns>Force builder</returns>
        IForceBuilderFacade Forces { get; }
    }
}
