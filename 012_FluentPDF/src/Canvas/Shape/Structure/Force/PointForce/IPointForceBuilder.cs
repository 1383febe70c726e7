using FluentPDF.Common;
using FluentPDF.Common.Add;

namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
    /// <summary>
    /// Interface to define point forces
    /// </summary>
    public interface IPointForceBuilder : IInsertionPointBuilder<IPointForceBuilder>, IColorBuilder<IPointForceBuilder>,
        IRotationBuilder<IPointForceBuilder>, IReactionActionBuilder<IPointForceBuilder>, 
        IAddMultiLeader<IPointForceMultiLeaderBuilder>, IDefaultBuildCanvas<IPointForceBuilder>

    {
        /// <summary>
        /// Value of the point force
        /// </summary>
        /// <param name="value">value of the point force</param>
        /// <returns>Point force builder</returns>
        IPointForceBuilder Value(double value);

        /// <summary>
        /// Compression or tension
        /// </summary>
        /// <param name="isCompression">Compression = true, tension = false</param>
        /// <returns>Point force builder</returns>
        IPointForceBuilder IsCompression(bool isCompression = true);

        /// <summary>
        /// MultiLeader will be set to the end of the arrow
        /// </summary>
        /// <param name="isInsertionPointAtLineEnd">true = Multileader onto end of the arrow</param>
        /// <returns>forceBuilder</returns>
        IPointForceBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true);
    }
}
