using System.Collections.Generic;
using Common.Geometry;
using Domain.Rotation2D.Loads.Line;

namespace Domain.Rotation2D.Reactions
{
    /// <summary>
    /// One edge segment's normal reaction together with the shear reaction on the same segment,
    /// if there is one; the shear gets the normal load for its friction check.
    /// Written from its callers (CombinedLoad, CombinedNormalAndShearLoadTable, IGetReactionsBuilder).
    /// </summary>
    public class ReactionSegment2D : global::Common.FileManagement.ICloneable<ReactionSegment2D>
    {
        public ReactionSegment2D(ReactionNormalLoad2D normalLoad, ReactionShearLoad2D shearLoad)
        {
            NormalLoad = normalLoad;
            ShearLoad = shearLoad;
            if (shearLoad != null)
            {
                shearLoad.NormalLoad = normalLoad;
            }
        }

        public ReactionNormalLoad2D NormalLoad { get; }

        /// <summary>
        /// Null when no shear acts on the segment.
        /// </summary>
        public ReactionShearLoad2D ShearLoad { get; }

        public Location2D Location => NormalLoad.Location;

        public List<ElementEdgeSelector> ElementConnections => NormalLoad.EdgeConnections;

        public LineSegment2D GetLineSegment() => NormalLoad.GetLineSegment();

        public bool HasCapacity() => NormalLoad.HasCapacity() && (ShearLoad?.HasCapacity() ?? true);

        public Point2D GetStartPoint() => NormalLoad.GetStartPoint();

        public Point2D GetEndPoint() => NormalLoad.GetEndPoint();

        public ReactionSegment2D DeepCopy() => new ReactionSegment2D(NormalLoad.DeepCopy(), ShearLoad?.DeepCopy());

        public ReactionSegment2D ShallowCopy() => (ReactionSegment2D)MemberwiseClone();
    }
}
