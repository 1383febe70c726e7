/*
 * Builds 2D shear and normal reaction objects for the plane chosen by the building selector. All
 * the work runs inside the constructor, and the three getters only read the results back. Shear
 * reactions come from wall reactions on the plane's shell elements; each is matched to a straight
 * edge connection and linked to the shell or line support named in the load's comment. Normal
 * reactions come from the supplied results that lie in the plane: they are grouped by line, cut
 * into segments, and one load on each segment is paired with the others that overlap it. Results
 * from other planes feed support loads. Both reaction lists have equal entries removed, keeping
 * the last copy of each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Support;
using Domain.Rotation2D.Reactions;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Settings;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using WelveTia.Services.Shell;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using WelveTia.ExtensionMethods.Load;
using WelveTia.StruXML.Results;

namespace PREFAB.Services.Reactions
{
    public class Reaction2DConverter
    {
        [NotNull] private readonly BuildingSelector buildingSelector;
        /// <summary>
        /// Stays null when the constructor gets an empty list, because the early return skips the
        /// assignment; only Get2DReactionsOnSegment reads it, and that runs only after the
        /// assignment.
        /// </summary>
        [CanBeNull] private readonly IList<DimensionResult3D> loadsOnPlane;
        [CanBeNull] private readonly IList<DimensionResult3D> loadsOtherPlanes;
        private readonly Quaternion quaternion;
        private readonly Guid loadCombinationGuid;
        /// <summary>
        /// These field initializers resolve services from the container before the constructor body
        /// runs, so ShearReactionsOnPlane can use them on its first line.
        /// </summary>
        private readonly IUnitOfWork unitOfWork = IoC.Get<IUnitOfWork>();
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager = IoC.Get<IDesignEdgeConnectionManager>();
        private readonly IDecimalSettings decimalSettings = IoC.Get<IDecimalSettings>();
        /// <summary>
        /// Filled only by Get2DReactionsOnSegment with support loads; it stays empty if no segment
        /// has other loads to pair with.
        /// </summary>
        [NotNull] private readonly List<ILineLoad3D> otherPlaneReactions;
        private readonly IList<ReactionNormalLoad2D> normalReactions;
        private readonly IList<ReactionShearLoad2D> shearReactions;

        public Reaction2DConverter(IList<DimensionResult3D> loadsOnPlane, 
            Quaternion quaternion, 
            Guid loadCombinationGuid,
            BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
            normalReactions = new List<ReactionNormalLoad2D>();
            shearReactions = new List<ReactionShearLoad2D>();
            otherPlaneReactions = new List<ILineLoad3D>();
            this.quaternion = quaternion;
            this.loadCombinationGuid = loadCombinationGuid;

            // Runs before the empty check, so shear reactions are built even when loadsOnPlane has
            // no entries.
            ShearReactionsOnPlane();
            
            if (!loadsOnPlane.Any())
            {
                return;
            }

            // Results with a zero 2D direction are dropped from both sets. The rest are split by
            // whether their global Z is parallel to the rotation's forward vector, so each kept
            // result lands in exactly one of the two lists.
            this.loadsOnPlane = loadsOnPlane
                .Where(x => !((Point2D) x.GetDirection()).IsZero())
                .Where(dimensionResult3D => dimensionResult3D.GetGlobalZ().IsParallel(quaternion.GetForwardVector(), 9))
                .ToList();

            this.loadsOtherPlanes = loadsOnPlane
                .Where(x => !((Point2D) x.GetDirection()).IsZero())
                .Where(dimensionResult3D => !dimensionResult3D.GetGlobalZ().IsParallel(quaternion.GetForwardVector(), 9))
                .ToList();
                
                // Each group holds the on-plane results that GroupByLine puts on one line; Item2
                // is that group's results.
                foreach (var elementLoadsTuple in this.loadsOnPlane.GroupByLine(4))
                {
                    GetLoadsOnPlane(elementLoadsTuple.Item2);
                }
            
            // Several segments can yield equal normal reactions, so duplicates are removed once
            // every group is done.
            RemoveDuplicateNormalReactions();
        }

        /// <summary>
        /// Quadratic pass: an entry that still has an equal later in the list is removed, and i
        /// steps back so the shifted entry is checked. For [A, B, A], the first A is removed,
        /// giving [B, A], so the last copy survives.
        /// </summary>
        private void RemoveDuplicateNormalReactions()
        {
            for (var i = 0; i < normalReactions.Count; i++)
            {
                if (normalReactions.Count(x => x.Equals(normalReactions[i])) >= 2)
                {
                    normalReactions.RemoveAt(i);
                    i--;
                }
            }
        }


        /// <summary>
        /// Returns the live list, not a copy, so callers that change it change this converter's
        /// result.
        /// </summary>
        public IList<ReactionNormalLoad2D> GetNormalReactions()
        {
            return normalReactions;
        }

        public IList<ReactionShearLoad2D> GetShearReactions()
        {
            return shearReactions;
        }

        [NotNull]
        public IList<ILineLoad3D> GetOtherPlaneReactions()
        {
            return otherPlaneReactions;
        }
        
        /// <summary>
        /// Splits the loads on one line into segments and builds reactions for each segment from
        /// only the loads that cover it.
        /// </summary>
        private void GetLoadsOnPlane(IList<DimensionResult3D> loadsOnLine)
        {
            const double lengthTol = 0.0001;
            foreach (var lineSegmentOnPlane in loadsOnLine.SplitLineSegments())
            {
                // Segments shorter than 0.0001 are skipped so that near-zero pieces from the split
                // make no reactions.
                if(lineSegmentOnPlane.GetLength() < lengthTol)
                {
                    continue;
                }
                
                Get2DReactionsOnSegment(lineSegmentOnPlane, GetLoadsOnSegment(lineSegmentOnPlane, loadsOnLine));
            }
        }

        private IList<DimensionResult3D> GetLoadsOnSegment(LineSegment3D segment, IEnumerable<DimensionResult3D> loadsOnLine)
        {
            List<DimensionResult3D> loadsOnSegment = new List<DimensionResult3D>();

            // The cheap bounding-box test runs first; the parallel-intersection check then runs
            // only on the loads that pass it.
            foreach (var load in loadsOnLine.Where(x => x.IsBoxIntersecting(segment, 4)))
            {
                // A load is kept only when GetParallelIntersections reports exactly two points
                // against the segment.
                if (segment.GetParallelIntersections(load.Get3DLineSegment(), 4).Count == 2)
                {
                    loadsOnSegment.Add(load);
                }
            }

            return loadsOnSegment;
        }
        private void ShearReactionsOnPlane()
        {
            IEnumerable<Guid> guids = unitOfWork.ElementRepository.GetAllOnPlane(buildingSelector.Get.Plane()).Select(x => x.Guid);

            var femShells = IoC.Get<IElementJoinedMarkService>().GetFEMShellElements(guids).ToList();
            // When the selection has exactly one physical shell mark, later steps keep only that
            // shell's loads and skip the side test in IsPdfReaction.
            bool oneShellOnPlane = buildingSelector.Shells().GetPhysicalMarks().Count() == 1;
            List<string> onPlaneNames = femShells.Select(x => x.Element.Name).ToList();

            // Line support names are added so that a load whose comment names a support also
            // passes the name filter below.
            onPlaneNames.AddRange(unitOfWork.LineSupportRepository.GetAll().Select(x => x.Name));

            // Wall reactions on the plane's shells are kept when their Direction is parallel to
            // GetDirection and their Comment equals one of the shell or support names. They are
            // then narrowed to the load cases of the selected combination.
            var lineLoads3D = IoC.Get<WallReactionsStruXML>().GetWallReactionsOtherPlanes(femShells)
                .Where(x => x.Direction.IsParallel(x.GetDirection(), 6)).Where(lineLoad3D => onPlaneNames.Any(shellName => string.Equals(shellName, lineLoad3D.Comment)))
                .GetLoadsInLoadCases(buildingSelector.Loads.Get.LoadCombination().ConvertToUniqueGuidReactionLoadCase()).ToList();

            if (oneShellOnPlane)
            {
                // With a single shell, loads whose absolute resultant is 0.5 or less, or that
                // belong to another element, are dropped.
                lineLoads3D = lineLoads3D.Where(x => 0.5 < x.GetResultantAbsolute() && x.AssignedToElementGuid == buildingSelector.Shells().GetPhysicalMarks().First().Element.Guid).ToList();
            }
            IElementJoinedMarkService elementJoinedMarkService = IoC.Get<IElementJoinedMarkService>();

            foreach (var lineLoad3D in lineLoads3D)
            {
                var element = elementJoinedMarkService.GetFEMShellElement(lineLoad3D.AssignedToElementGuid);
                var lineSegment2D = element.TransformGlobalToLocal(lineLoad3D.Get3DLineSegment());

                // Only straight edge connections are used, and only where the load's local segment
                // shares more than one parallel intersection with the edge.
                foreach (var edge in element.GetAllEdges().Where(x => x.EdgeType == EdgeType.Line && x.IsEdgeConnection()).Where(x => 1 < lineSegment2D.ParallelIntersections(x.GetLineSegment()).Tolerance(5).Count()))
                {
                    var isClockWise = element.Mark.GetContour(edge).Clockwise();
                    var dir = edge.GetDirection();
                    // The normal is taken on the opposite rotational side to the contour's
                    // winding, so it keeps the same side of the edge for clockwise and
                    // counter-clockwise contours.
                    Point2D localY = isClockWise ? dir.GetPerpendicularCounterClockwise() : dir.GetPerpendicularClockwise();
                    LineSegment3D globalLineSegment = element.TransformLocalToGlobal(edge.GetLineSegment());
                    // The deep copy is trimmed to this edge, and lineLoad3D itself is reused for
                    // the next matching edge.
                    var reactionShearLoad2D = new ReactionShearLoad2D(unitOfWork, decimalSettings, designEdgeConnectionManager, 
                        loadCombinationGuid, 
                        lineLoad3D.DeepCopy().SelectPart(globalLineSegment), 
                        quaternion, 
                        new ElementEdgeSelector(unitOfWork, lineLoad3D.AssignedToElementGuid, edge.EdgeConnectionType, element.Mark.GetEdgeConnectionLineIndex(edge)),
                        localY,
                        isClockWise,
                        element);

                    if (!string.IsNullOrEmpty(lineLoad3D.Comment))
                    {
                        if (onPlaneNames.Any(x => string.Equals(x, lineLoad3D.Comment)))
                        {
                            // A comment that names a shell links that shell's matching edge as the
                            // other side of the reaction. Otherwise the comment names a line
                            // support.
                            if (femShells.FirstOrDefault(shell => string.Equals(lineLoad3D.Comment, shell.Element.Name)) is { } otherShell)
                            {
                                // When the plane has several shells and the load was reported by a
                                // different shell, the edge is kept only if IsPdfReaction accepts
                                // its normal. A rejected edge is skipped without adding a
                                // reaction.
                                if (!oneShellOnPlane && !string.Equals(lineLoad3D.Comment, element.Element.Name))
                                {
                                    if (!IsPdfReaction(localY, isClockWise))
                                    {
                                        continue;
                                    }
                                }

                                var otherLineSegment2D = otherShell.TransformGlobalToLocal(lineLoad3D.Get3DLineSegment());
                                // First throws if the named shell has no straight edge connection
                                // overlapping the load.
                                var otherEdge = otherShell.GetAllEdges().Where(x => x.EdgeType == EdgeType.Line && x.IsEdgeConnection()).First(x => 1 < otherLineSegment2D.GetParallelIntersections(x.GetLineSegment(), 5).Count);
                                var index = otherShell.Mark.GetEdgeConnectionLineIndex(otherEdge);
                                reactionShearLoad2D.AddReaction(new ElementEdgeSelector(unitOfWork, otherShell.Element.Guid, otherEdge.EdgeConnectionType, index));

                                if (!string.Equals(lineLoad3D.Comment, element.Element.Name))
                                {
                                    // Two-way is set only for a load reported by another shell,
                                    // and it is true when that shell is among the selection's
                                    // physical marks.
                                    reactionShearLoad2D.IsTwoWay(buildingSelector.Shells().GetPhysicalMarks().Any(x => x.Element.Guid == otherShell.Element.Guid));
                                }
                            }
                            else
                            {
                                
                                // The first support with the matching name is used; its edge
                                // selector always takes line index 0.
                                ILineSupport lineSupport = unitOfWork.LineSupportRepository.GetAll().First(x => string.Equals(x.Name, lineLoad3D.Comment));

                                reactionShearLoad2D.AddReaction(new ElementEdgeSelector(unitOfWork, lineSupport.Guid, lineSupport.EdgeType, 0));
                            }
                        }
                    }

                    // Reactions whose absolute resultant is 0.1 or less are not stored.
                    if (0.1 < Math.Abs(reactionShearLoad2D.GetResultant()))
                    {
                        shearReactions.Add(reactionShearLoad2D);
                    }
                }
            }

            //Quadratic operation to avoid ReactionShearLoad2D being added more than one time to the collection containing shear reactions.
            for (int i = 0; i < shearReactions.Count; i++)
            {
                // Same last-copy-wins removal as RemoveDuplicateNormalReactions.
                if (shearReactions.Count(x => x.Equals(shearReactions[i])) >= 2)
                {
                    shearReactions.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Moves the 2D normal into global space and tests which side it points to. The up vector
        /// decides the side, and the left vector is used when the normal is nearly horizontal. A
        /// negative side returns isClockWise, otherwise the opposite. For example, a clockwise
        /// contour whose normal points down gives true.
        /// </summary>
        public bool IsPdfReaction(Point2D localY, bool isClockWise)
        {
            var point3D = localY.TransformLocalToGlobal(quaternion, new Point3D());

            var dotProduct = quaternion.GetUpVector().DotProduct(point3D);

            // A dot product below 1e-6 means the normal is almost perpendicular to the up vector,
            // so the up vector cannot decide the side.
            if (Math.Abs(dotProduct) < Math.Pow(10, -6))
            {
                dotProduct = quaternion.GetLeftVector().DotProduct(point3D);
            }

            if (dotProduct < 0)
            {
                return isClockWise;
            }

            return !isClockWise;
        }
        
        
        /// <summary>
        /// With several loads on the segment, one load is paired with all the others into a normal
        /// reaction. With a single load, normal reactions come only from its support loads against
        /// loads from other planes.
        /// </summary>
        private void Get2DReactionsOnSegment(LineSegment3D segment, IList<DimensionResult3D> loadsOnSegment)
        {
            // Loads from other planes count only when they share more than one parallel
            // intersection with this segment.
            List<DimensionResult3D> loadsOnPerpendicularOrAligned = new List<DimensionResult3D>(this.loadsOtherPlanes.Where(x => 1 < x.GetParallelIntersections(segment, 4).Count));

            if (1 < loadsOnSegment.Count)
            {
                // A load that reports IsPdfReaction is preferred; otherwise the first of the
                // others is used.
                var loadPdf = loadsOnSegment.FirstOrDefault(x => x.IsPdfReaction());

                if (loadPdf == null)
                {
                    loadPdf = loadsOnSegment.FirstOrDefault(x => !x.IsPdfReaction());
                }
                if (loadPdf == null)
                {
                    return;
                }

                var loadPdfYDirection = loadPdf.GetYDirection2D();

                // Loads shorter than 0.0001 are excluded. The list holds the other-plane loads
                // plus the non-reporting loads on the segment, which are summed with loadPdf.
                List<DimensionResult3D> loadPerpendicularOrAlignedSegments = new List<DimensionResult3D>(loadsOnPerpendicularOrAligned.Where(x => 0.0001 < x.GetLength()));
                loadPerpendicularOrAlignedSegments.AddRange(loadsOnSegment.Where(x=> !x.IsPdfReaction() && 0.0001 < x.GetLength()));

                // Support loads are added only when other loads on the segment are there to sum
                // with the reporting one.
                if (loadPerpendicularOrAlignedSegments.Count != 0)
                {
                    otherPlaneReactions.AddRange(loadPdf.GetSupportLoad(loadPerpendicularOrAlignedSegments, loadCombinationGuid, segment));
                }

                // Each force is trimmed to the segment, and forces whose absolute resultant is
                // below 0.5 are skipped.
                foreach (ILineLoad3D forceY in loadPdf.GetForceY(loadCombinationGuid))
                { 
                    forceY.SelectPart(segment);

                    if (forceY.GetResultantAbsolute() < 0.5)
                    {
                        continue;
                    }

                    ReactionNormalLoad2D normalReaction = new ReactionNormalLoad2D(loadCombinationGuid, forceY, quaternion, loadPdf.IsClockwise(), new ElementEdgeSelector(unitOfWork, loadPdf.GetElementGuid(),
                        loadPdf.GetEdge().EdgeConnectionType, loadPdf.GetLineIndex()), loadPdfYDirection);
                    // The load direction is reversed here, unlike in the single-load branch.
                    normalReaction.LoadSegment.SwitchDirection();

                    // Both start at 0, so minimum records only negative extremes and maximum only
                    // positive ones. For extremes of -2, -5 and 3, the result is minimum -5 and
                    // maximum 3. If all values are positive, minimum stays 0.
                    double minimum = 0;
                    double maximum = 0;
                    
                    foreach (var dimensionResult3D in loadsOnSegment.Where(x=> !x.IsPdfReaction()))
                    {
                        normalReaction.AddReaction(new ElementEdgeSelector(unitOfWork, dimensionResult3D.GetElementGuid(), dimensionResult3D.GetEdge().EdgeConnectionType, dimensionResult3D.GetLineIndex()));

                        foreach (ILineLoad3D forceY2 in dimensionResult3D.GetForceY(loadCombinationGuid))
                        {
                            forceY2.SelectPart(segment);

                            if (forceY2.GetMinimum() < 0)
                            {
                                minimum = Math.Min(minimum, forceY2.GetMinimum());
                            }

                            if (0 < forceY2.GetMaximum())
                            {
                                maximum = Math.Max(maximum, forceY2.GetMaximum());
                            }
                        }
                    }

                    // The reaction is stored only when EdgeConnections holds more than one entry
                    // after the other loads' edges are added.
                    if (1 < normalReaction.EdgeConnections.Count)
                    {
                        normalReaction.SetConnectedLoads(minimum, maximum);
                        normalReactions.Add(normalReaction);
                    }
                }
            }
            else if (loadsOnSegment.Count == 1)
            {
                // With a single load, its own rotation is passed instead of the converter's.
                var loadOtherPlane = loadsOnSegment.First();
                var yDirection = loadOtherPlane.GetYDirection2D();
                
                foreach (var loadSupport in loadOtherPlane.GetSupportLoad(loadsOnPerpendicularOrAligned, loadCombinationGuid, segment))
                {
                    // A support load is kept when its direction's component along the load's
                    // global Y, multiplied by its absolute resultant, exceeds 0.5. For example,
                    // 0.5 × 2 = 1 is kept, but 0.2 × 2 = 0.4 is dropped.
                    if (0.5 < Math.Abs(loadSupport.Direction.DotProduct(loadOtherPlane.GetGlobalY())) * loadSupport.GetResultantAbsolute())
                    {
                        ReactionNormalLoad2D normalReaction = new ReactionNormalLoad2D(loadCombinationGuid, loadSupport, loadOtherPlane.GetQuaternion(), loadOtherPlane.IsClockwise(), new ElementEdgeSelector(unitOfWork, loadOtherPlane.GetElementGuid(),
                            loadOtherPlane.GetEdge().EdgeConnectionType, loadOtherPlane.GetLineIndex()), yDirection);
                        normalReactions.Add(normalReaction);
                    }
                }
            }
        }
    }
}
