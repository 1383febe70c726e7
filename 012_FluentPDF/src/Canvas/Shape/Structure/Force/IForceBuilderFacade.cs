using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.LineLoad;
using FluentPDF.Canvas.Shape.Structure.Force.LineMoment;
using FluentPDF.Canvas.Shape.Structure.Force.Moment;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Force
{
    /// <summary>
    /// Interface for defining forces
    /// </summary>
    public interface IForceBuilderFacade : IFluentInterface
    {
        /// <summary>
        /// Create a point force onto a structure element
        /// </summary>
        /// <returns> interface to define point</returns>
        IInsertionPointBuilder<IPointForceBuilder> PointForce();

        /// <summary>
        /// Create a point moment onto a structure element
        /// </summary>
        /// <returns> interface to define point</returns>
        IInsertionPointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> PointMoment();

        /// <summary>
        /// Create a line load(constant) onto a structure element
        /// </summary>
        /// <returns>interface to define start and end point</returns>
        IStartPointBuilder<IEndPointBuilder<ILineLoadBuilder>> LineLoad();
        
        /// <summary>
        /// Create a line moment (constant) onto a structure element
        /// </summary>
        /// <returns>interface to define start and end point</returns>
        IStartPointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>> LineMoment();

        /// <summary>
        /// Create a shear line load(constant) onto a structure element
        /// </summary>
        /// <returns>interface to define start und end point</returns>
        IStartPointBuilder<IEndPointBuilder<IShearLineLoadBuilder>> ShearLineLoad();
    }
}
