/*
 * Converts a line support's result distributions for one load combination into force and moment
 * vectors about the origin. Each force distribution becomes a point force at its centre along the
 * support line, with moment lever × force, while moment distributions contribute only a moment.
 * Anchorage shear line loads are summed once in the constructor, sign-reversed, and added only to
 * the ForceX result. GetForcesDirections pairs the force and moment parts for one local axis, and
 * the parameterless GetForcesAroundOrigo sums all six components.
 */
using System;
using System.Collections.Generic;
using Common.Enum;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Support;


namespace WelveTia.Services.Supports.Objects
{
    public class LineSupportWithLoadCombinationResult : ISupportWithLoadCombinationResult
    {
        public ILineSupport Support { get; }

        private readonly IDimensionResult result;
        /// <summary>
        /// Sum of the anchorage shear loads with reversed sign, built once and reused on every
        /// ForceX request.
        /// </summary>
        private readonly Forces3D anchorageShearForces;
        private readonly Point3D start;
        private readonly Point3D direction;

        public LineSupportWithLoadCombinationResult(ILineSupport support,
                                                    IDimensionResult result,
                                                    IEnumerable<ILineLoad3D> anchorageShearForces)
        {
            Support = support;
            this.result = result;
            // Starts at zero force and zero moment, so an empty load list contributes nothing.
            this.anchorageShearForces = new Forces3D(new Point3D(), new Point3D());
            foreach (var lineLoad3D in anchorageShearForces)
            {
                // Moment is taken about the origin so it can be added to the other results, which
                // are also expressed about the origin.
                this.anchorageShearForces
                    .Add(new Forces3D(lineLoad3D.GetResultantVector(),
                                      lineLoad3D.GetMomentAroundPoint(new Point3D())));
            }

            // Reverses the sign of the summed loads, e.g. a total force (2,0,0) becomes (-2,0,0).
            this.anchorageShearForces
                .Scale(-1);

            start = support.Start;
            direction = support.GetDirection();
        }

        public string GetSupportName() { return Support.Name; }

        public Forces3D GetForcesAroundOrigo()
        {
            // The total reaction about the origin, including the anchorage shear that the ForceX
            // component carries.
            var forces = GetForcesAroundOrigo(ForceType.ForceX);
            return forces.Add(GetForcesAroundOrigo(ForceType.ForceY))
                         .Add(GetForcesAroundOrigo(ForceType.ForceZ))
                         .Add(GetForcesAroundOrigo(ForceType.MomentX))
                         .Add(GetForcesAroundOrigo(ForceType.MomentY))
                         .Add(GetForcesAroundOrigo(ForceType.MomentZ));
        }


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

        public Forces3D GetForcesAroundOrigo(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    // Only the ForceX component receives the anchorage shear contribution.
                    return AddLineDistributionResult(result.ForceDistribution.X, ForceType.ForceX)
                        .Add(anchorageShearForces);
                case ForceType.ForceY: return AddLineDistributionResult(result.ForceDistribution.Y, ForceType.ForceY);
                case ForceType.ForceZ: return AddLineDistributionResult(result.ForceDistribution.Z, ForceType.ForceZ);
                case ForceType.MomentX: return AddMomentDistributionResult(result.MomentDistribution.X, ForceType.MomentX);
                case ForceType.MomentY: return AddMomentDistributionResult(result.MomentDistribution.Y, ForceType.MomentY);
                case ForceType.MomentZ: return AddMomentDistributionResult(result.MomentDistribution.Z, ForceType.MomentZ);
                default: throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        private Forces3D AddLineDistributionResult(IEnumerable<ILineDistribution> lineResults, ForceType forceType)
        {
            var forces = new Forces3D();
            var forceDirection = Support.ForceDirection(forceType);
            foreach (var lineDistribution in lineResults)
            {
                // Lever arm is the point at the distribution centre along the support, e.g. start
                // (0,0,0), direction (1,0,0) and centre 2 give (2,0,0); copies keep the stored
                // start and direction unchanged for the next distribution.
                var lever = start.DeepCopy()
                                 .Add(direction.DeepCopy()
                                               .Scale(lineDistribution.GetCenterX()));
                // Negated resultant along this component's axis, e.g. resultant 5 along (0,0,1)
                // gives (0,0,-5); with lever (2,0,0) the moment below is (0,10,0).
                var force = forceDirection.DeepCopy()
                                          .Scale(-lineDistribution.GetResultant());
                var moment = lever.CrossProduct(force);

                // Every distribution adds into the same totals, so several segments are summed; an
                // empty list returns zero force and moment.
                forces.Force.Add(force);
                forces.Moment.Add(moment);
            }

            return forces;
        }

        private Forces3D AddMomentDistributionResult(IEnumerable<ILineDistribution> lineResults, ForceType forceType)
        {
            var forces = new Forces3D();
            var forceDirection = Support.ForceDirection(forceType);
            foreach (var lineDistribution in lineResults)
            {
                // Moment distributions need no lever: the negated resultant along the axis is
                // added as a moment only, and the force stays zero.
                var moment = forceDirection.DeepCopy()
                                           .Scale(-lineDistribution.GetResultant());
                forces.Moment.Add(moment);
            }

            return forces;
        }
    }
}
