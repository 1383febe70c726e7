/*
 * Converts a point support's force and moment result into force and moment vectors about the
 * origin, one local axis at a time. The force part projects the result force on the support's axis
 * for that component. The moment part adds the result moment projected on the axis to position ×
 * projected force, so it is measured about the origin. GetForcesDirections adds the force and
 * moment parts for one axis.
 */
using System;
using Common.Enum;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Support;


namespace WelveTia.Services.Supports.Objects
{
    public class PointSupportWithLoadCombinationResult : ISupportWithLoadCombinationResult
    {
        public IPointSupport Support { get; }

        private readonly IPointSupportResult result;
        private readonly Point3D position;

        public PointSupportWithLoadCombinationResult(IPointSupport support, IPointSupportResult result)
        {
            Support = support;
            this.result = result;
            position = support.Position;
        }

        public string GetSupportName() { return Support.Name; }

        public Forces3D GetForcesDirections(DirectionEnum localDirection)
        {
            switch (localDirection)
            {
                case DirectionEnum.X:
                    return GetForcesAroundOrigo(ForceType.ForceX)
                        .Add(GetForcesAroundOrigo(ForceType.MomentX));
                case DirectionEnum.Y:
                    return GetForcesAroundOrigo(ForceType.ForceY)
                        .Add(GetForcesAroundOrigo(ForceType.MomentY));
                case DirectionEnum.Z:
                    return GetForcesAroundOrigo(ForceType.ForceZ)
                        .Add(GetForcesAroundOrigo(ForceType.MomentZ));
                default: throw new ArgumentOutOfRangeException(nameof(localDirection), localDirection, null);
            }
        }

        private Forces3D GetForcesAroundOrigo(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX: return AddForceResult(result, ForceType.ForceX);
                case ForceType.ForceY: return AddForceResult(result, ForceType.ForceY);
                case ForceType.ForceZ: return AddForceResult(result, ForceType.ForceZ);
                case ForceType.MomentX: return AddMomentResult(result, ForceType.MomentX);
                case ForceType.MomentY: return AddMomentResult(result, ForceType.MomentY);
                case ForceType.MomentZ: return AddMomentResult(result, ForceType.MomentZ);
                default: throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        private Forces3D AddForceResult(IPointSupportResult pointResult, ForceType forceType)
        {
            var forceDirection = Support.ForceDirection(forceType);
            // Projection on the axis, e.g. direction (1,0,0) and force (3,4,0) give dot 3 and
            // force (3,0,0); the sign is kept as the result gives it.
            var force = forceDirection.Scale(forceDirection.DotProduct(pointResult.Force));
            return new Forces3D(force, new Point3D());
        }

        private Forces3D AddMomentResult(IPointSupportResult pointResult, ForceType forceType)
        {
            var forceDirection = Support.ForceDirection(forceType);
            // The result force is projected on the moment component's axis to get the force that
            // produces this moment's lever term.
            var force = forceDirection.DeepCopy().Scale(forceDirection.DotProduct(pointResult.Force));
            // Moment of the projected force about the origin, e.g. position (0,2,0) and force
            // (3,0,0) give (0,0,-6).
            var lever = position.DeepCopy()
                                .CrossProduct(force);
            var moment = forceDirection.Scale(forceDirection.DotProduct(pointResult.Moment))
                                       .Add(lever)
                                       .RoundToDecisive(3);
            return new Forces3D(new Point3D(), moment);
        }
    }
}
