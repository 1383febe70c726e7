using System;
using Common.Enum;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Support;


namespace WelveTia.Services.Supports.Objects
{
    /// <summary>
    /// Turns a point support's result into forces and moments about the origin, split by the
    /// support's directions.
    /// </summary>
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
                    return GetForcesAroundOrigo(ForceType.X)
                        .Add(GetForcesAroundOrigo(ForceType.MX));
                case DirectionEnum.Y:
                    return GetForcesAroundOrigo(ForceType.Y)
                        .Add(GetForcesAroundOrigo(ForceType.MY));
                case DirectionEnum.Z:
                    return GetForcesAroundOrigo(ForceType.Z)
                        .Add(GetForcesAroundOrigo(ForceType.MZ));
                default: throw new ArgumentOutOfRangeException(nameof(localDirection), localDirection, null);
            }
        }

        private Forces3D GetForcesAroundOrigo(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.X: return AddForceResult(result, ForceType.X);
                case ForceType.Y: return AddForceResult(result, ForceType.Y);
                case ForceType.Z: return AddForceResult(result, ForceType.Z);
                case ForceType.MX: return AddMomentResult(result, ForceType.MX);
                case ForceType.MY: return AddMomentResult(result, ForceType.MY);
                case ForceType.MZ: return AddMomentResult(result, ForceType.MZ);
                default: throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        private Forces3D AddForceResult(IPointSupportResult pointResult, ForceType forceType)
        {
            var forceDirection = Support.ForceDirection(forceType);
            // Projects the result force onto the direction for this component. Scale is called on
            // the returned direction without a copy.
            var force = forceDirection.Scale(forceDirection.DotProduct(pointResult.Force));
            return new Forces3D(force, new Point3D());
        }

        private Forces3D AddMomentResult(IPointSupportResult pointResult, ForceType forceType)
        {
            var forceDirection = Support.ForceDirection(forceType);
            // The force is projected again here because its lever term about the origin belongs
            // with the moment component.
            var force = forceDirection.Scale(forceDirection.DotProduct(pointResult.Force));
            var lever = position.DeepCopy()
                                .CrossProduct(force);
            // The moment is the projected support moment plus position × force, rounded to 3
            // decimals.
            var moment = forceDirection.Scale(forceDirection.DotProduct(pointResult.Moment))
                                       .Add(lever)
                                       .RoundToDecisive(3);
            return new Forces3D(new Point3D(), moment);
        }
    }
}
