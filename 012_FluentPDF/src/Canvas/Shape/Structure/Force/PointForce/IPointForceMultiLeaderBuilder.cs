using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Text.Regular;

namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
    /// <summary>
    ///Interface to define the leader of the point force
    /// </summary>
    public interface IPointForceMultiLeaderBuilder : IForceMultiLeaderBuilder<IPointForceBuilder>,
        IBuilder<IPointForceBuilder>
    {
        /// <summary>
        /// MultiLeader will be set to the end of the arrow
        /// </summary>
        /// <param name="isInsertionPointAtLineEnd">true = Multileader onto end of the arrow</param>
        /// <returns>forceBuilder</returns>
        IPointForceMultiLeaderBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true);
    }
}
