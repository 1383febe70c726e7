/*
 * Serves reaction data for the plane set in the BuildingSelector, mostly by passing through
 * collections already held in its ReactionInformationObject and LoadInformationObject. Bar shell
 * results are filtered to the selector's current load combination and to points on its plane. The
 * force and moment checks rotate those results into the plane's frame and compare them with 0.1.
 * The bar-on-plane and bar-intersecting queries return an empty list or null. Private helpers work
 * per bar node: they place reactions along a bar's axis, add point loads or intersecting-bar
 * reactions acting at the same node, drop zero results, and test a node against bars and shell
 * edge connections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Selector.Reactions;
using WelveTia.Items.Reactions;
using WelveTia.Services.Shell;

namespace WelveTia.Services.Reactions
{
    public class GetReactionsBuilder : IGetReactionsBuilder, IFluentInterface
    {
        /// <summary>
        /// The selector supplies everything the methods read: the plane, quaternion, load
        /// combination, repositories and the precomputed reaction and load collections. This class
        /// keeps no other state.
        /// </summary>
        private readonly BuildingSelector buildingSelector;


        public GetReactionsBuilder(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public IEnumerable<ILineResult> GetBarsOnPlaneReactions()
        {
            return new List<ILineResult>();
        }

        public IEnumerable<ILineResult> GetBarOnPlaneReactions(IElementDefinition<IBarLocationMark> bar)
        {
            return new List<ILineResult>();
        }

        public IEnumerable<ILineResult> GetBarsIntersectingOnPlaneReactions()
        {
            return new List<ILineResult>();
        }

        public ILineResult GetBarIntersectingOnPlaneReaction(IElementDefinition<IBarLocationMark> bar)
        {
            return null;
        }

        /// <summary>
        /// Gets the shear edge connection reactions
        /// </summary>
        public IEnumerable<ReactionShearLoad2D> GetShearEdgeConnectionReactions()
        {
            return buildingSelector.ReactionInformationObject.ShearEdgeConnectionReactions;
        }

        /// <summary>
        /// Gets the reactions for the shear area
        /// </summary>
        public IEnumerable<ReactionSegment2D> GetNormalAndShearEdgeConnectionReaction()
        {
            return buildingSelector.ReactionInformationObject.NormalAndShearEdgeConnectionReaction;
        }

        /// <summary>
        /// Gets the normal edge connection reactions for all planes
        /// </summary>
        public IEnumerable<ReactionNormalLoad2D> GetAllNormalEdgeConnectionReactions()
        {
            // All reactions
            return buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction;
        }

        /// <summary>
        /// Gets the shear edge connection reactions for all planes
        /// </summary>
        public IEnumerable<ReactionShearLoad2D> GetAllShearEdgeConnectionReactions()
        {
            // All reactions
            return buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions;
        }

        /// <summary>
        /// Gets the shear edge connection reactions for all other planes
        /// </summary>
        public IEnumerable<ILineLoad3D> GetAllShearEdgeConnectionReactionsOtherPlanes()
        {
            // Other reactions in shear direction
            return buildingSelector.LoadInformationObject.LineLoads2DParallelToAxisOtherPlanes;
        }

        /// <summary>
        /// Gets the normal edge connection reactions for all other planes
        /// </summary>
        public IEnumerable<NormalLineLoad2D> GetAllNormalEdgeConnectionReactionsOtherPlanes()
        {
            // Other reactions in normal direction
            return buildingSelector.LoadInformationObject.LineLoads2DNormalToAxisOtherPlanes;
        }

        /// <summary>
        /// Gets all bar shell results
        /// </summary>
        public IEnumerable<IBarShellResult> GetAllBarShellResults()
        {
            // The load combination Guid is read once per call. The plane test below runs lazily,
            // once for each result, whenever the returned sequence is enumerated.
            Guid loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            // If a point connection is missing from the repository, the null-conditional chain
            // passes null to IsPointOnPlane. Otherwise First takes only the connection's first
            // point for the plane test.
            IEnumerable<IBarShellResult> barResults = buildingSelector.ReactionInformationObject.BarShellResults
                .Where(x => x.LoadCombinationGuid == loadCombinationGuid).Where(
                    x => buildingSelector.Get.Plane().IsPointOnPlane(buildingSelector.UnitOfWork.PointConnectionRepository.Get(x.PointConnectionGuid)?.Points.First()));
            return barResults;
        }

        /// <summary>
        /// Returns if any vertical bar forces exist
        /// </summary>
        public bool AnyBarForces()
        {
            // Goes through the selector's GetReactions rather than this instance, converts the bar
            // shell results into point results and keeps their Force loads.
            IEnumerable<IPointLoad> results = IoC.Get<PointResultsShellSelector>().Convert(buildingSelector.GetReactions.GetAllBarShellResults()).Select(x => x.Force);
            Quaternion quaternion = buildingSelector.Get.Quaternion();
            // A load counts when the length of its 2D load in the plane's frame is greater than
            // 0.1; a length of exactly 0.1 does not count.
            return results.Any(x => 0.1 < Math.Abs(x.GetRotatedLoad2D(quaternion).GetLength()));
        }

        /// <summary>
        /// Returns if any vertical bar moments exist
        /// </summary>
        public bool AnyBarMoments()
        {
            IEnumerable<IPointLoad> results = IoC.Get<PointResultsShellSelector>().Convert(buildingSelector.GetReactions.GetAllBarShellResults()).Select(x => x.Force);
            Quaternion quaternion = buildingSelector.Get.Quaternion();
            // Uses the same selection as AnyBarForces, but tests the absolute rotated moment of
            // each Force load against 0.1.
            return results.Any(x => 0.1 < Math.Abs(x.GetRotatedMomentLoad(quaternion)));
        }

        /// <summary>
        /// Builds the reactions along one bar for the current load combination and appends the
        /// non-zero ones to barsOnPlaneReactions, a collection the caller supplies.
        /// </summary>
        private void CreateBarReactions(IElementDefinition<IBarLocationMark> bar, ICollection<ILineResult> barsOnPlaneReactions)
        {
            Point3D barInitialPoint3D = bar.Element.Placement;
            // The end point is the 2D end point of the bar edge, moved into global coordinates by
            // the bar's rotation and placement. The direction from the placement to that point is
            // then made a unit vector.
            Point3D barEndPoint3D = bar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
            Point3D barDirection3D = new Point3D(barInitialPoint3D, barEndPoint3D).ConvertToUnitVector();
            IEnumerable<ILineResult> verticalBarReactions = buildingSelector.UnitOfWork.BarResultRepository.GetBarReactionsAlongAxis(buildingSelector.Loads.Get.LoadCombination().Guid, bar.Element.Guid);
            // A null set of reactions returns early and leaves the collection untouched.
            if (verticalBarReactions == null)
            {
                return;
            }
            List<IPointLoad> pointLoadsOnTopOfBar = buildingSelector.Loads.Get.PointLoads(bar.Element.Guid).ToList();
            foreach (ILineResult lineResult in verticalBarReactions)
            {
                // Each node lies Placement units from the start along the unit direction: start
                // (0,0,0), end (0,0,3) and Placement 1.5 give (0,0,1.5). The chain works on
                // DeepCopy results, so the start and direction stay as they were for later nodes.
                Point3D nodeLocation = barInitialPoint3D.DeepCopy().Add(barDirection3D.DeepCopy().Scale(lineResult.Placement));
                // The rotation by the bar's quaternion is applied to a DeepCopy of the repository
                // result.
                ILineResult lineResultCopy = lineResult.DeepCopy().Rotate(bar.Element.Quaternion);
                // Point loads are added at every node except the bar's end point, compared with
                // Point3D.Equals.
                if (!nodeLocation.Equals(barEndPoint3D))
                {
                    RemovePointLoadsFromLineResult(lineResultCopy, nodeLocation, pointLoadsOnTopOfBar);
                }
                if (CheckIfReaction(lineResultCopy))
                {
                    barsOnPlaneReactions.Add(lineResultCopy);
                }
            }
        }

        /// <summary>
        /// Adds to the result's force the resultant vector of each Force-type point load placed
        /// exactly at the node; moments and other load types are left out. With a force (0,0,5) and
        /// a load resultant (0,0,-5), the force becomes zero and CheckIfReaction then drops it.
        /// </summary>
        private static void RemovePointLoadsFromLineResult(ILineResult lineResult, Point3D nodeLocation, IEnumerable<IPointLoad> pointLoadsOnBar)
        {
            foreach (IPointLoad pointLoad in pointLoadsOnBar)
            {
                if (nodeLocation.Equals(pointLoad.Placement))
                {
                    Point3D resultVector = pointLoad.GetResultantVector();
                    if (LoadType.Force == pointLoad.LoadType)
                    {
                        lineResult.Force.X += resultVector.X;
                        lineResult.Force.Y += resultVector.Y;
                        lineResult.Force.Z += resultVector.Z;
                    }
                }
            }
        }

        /// <summary>
        /// True when the node is inside the 3D bounding box of any bar on the plane.
        /// </summary>
        private bool CheckIfConnectedToBarOnPlane(Point3D nodeLocation)
        {
            return buildingSelector.Bars().GetAllBarsOnPlane().Any(x => x.GetBoundingBox3D().IsPointInside(nodeLocation));
        }

        /// <summary>
        /// Handles bars crossing the plane whose bounding-box segment passes through the node
        /// within default tolerance. For each, it finds where the bar, from its placement to its
        /// last edge point, meets the plane. When that point equals the node, the bar's reaction
        /// force and moment are added to the result.
        /// </summary>
        private void RemoveIntersectingBarReactions(ILineResult lineResult, Point3D nodeLocation)
        {
            foreach (IElementDefinition<IBarLocationMark> bar in buildingSelector.Bars().GetAllBarsIntersectingSetPlane())
            {
                if (bar.GetBoundingBox3D().Get3DLineSegment().IsOnSegment(nodeLocation).ToleranceDefault())
                {
                    Point3D barEndPoint3D = bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
                    Point3D point3DPointOnPlane = buildingSelector.Location.Get.Plane().GetIntersectingPointOnPlaneBetweenPoints(bar.Element.Placement, barEndPoint3D);
                    if (point3DPointOnPlane != null)
                    {
                        if (nodeLocation.Equals(point3DPointOnPlane))
                        {
                            // A null reaction adds nothing.
                            ILineResult reaction = GetBarIntersectingOnPlaneReaction(bar);
                            if (reaction != null)
                            {
                                lineResult.Force.X += reaction.Force.X;
                                lineResult.Force.Y += reaction.Force.Y;
                                lineResult.Force.Z += reaction.Force.Z;
                                lineResult.Moment.X += reaction.Moment.X;
                                lineResult.Moment.Y += reaction.Moment.Y;
                                lineResult.Moment.Z += reaction.Moment.Z;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A result counts as a reaction unless IsZero reports it as zero.
        /// </summary>
        private static bool CheckIfReaction(ILineResult lineResult)
        {
            return !lineResult.IsZero();
        }

        private bool CheckIfPointIsOnEdgeConnection(Point3D nodeLocation)
        {
            // With no FEM shells the node is never on an edge connection.
            if (!buildingSelector.Shells().GetFEMMarks().Any())
            {
                return false;
            }

            // The node is moved into the plane's 2D frame once. For each shell it is then shifted
            // into that shell's local coordinates by subtracting the shell's 2D placement, e.g.
            // node (5,3) and a shell at (2,1) give (3,2).
            Point2D nodeLocation2D = nodeLocation.DeepCopy().TransformToPoint2D(buildingSelector.Get.Quaternion());

            foreach (IElementDefinition<ICoverMark> elementDefinition in buildingSelector.Shells().GetFEMMarks()
                         .Where(X => X.GetBoundingBox3D().IsPointInside(nodeLocation)))
            {
                Point2D femPoint2DRelativeToFemShell = nodeLocation2D.DeepCopy().Subtract(elementDefinition.Element.GetPlacement2D());
                if (elementDefinition.Mark.Geometry.IsPointOnEdge(femPoint2DRelativeToFemShell))
                {
                    // True only when the point lies on an edge and that edge carries an edge
                    // connection. Shells whose 3D bounding box does not hold the node are skipped.
                    if (elementDefinition.Mark.Geometry.IsPointOnEdgeWithEdgeConnection(femPoint2DRelativeToFemShell))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The explicit implementation returns the runtime type from Object.GetType.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
