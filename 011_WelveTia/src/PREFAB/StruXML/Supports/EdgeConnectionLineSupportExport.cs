/*
 * Turns the edges of a connected plastic shell element into line supports on a slab. For each
 * edge, stiffness comes from the connected lines not in the ignore list, and free edges are
 * dropped. The remaining edges are moved into the slab's frame, clipped to its outline and given
 * an edge type by stiffness key from the shared cache. Pieces that overlap a cover segment or a
 * piece exported earlier are skipped. The instance accumulates supports and segments over repeated
 * Export calls, which return the same instance for chaining, and GetLineSupports hands back the
 * live list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Support;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.StruXML.Supports
{
    [UsedImplicitly]
    public class EdgeConnectionLineSupportExport
    {
        /// <summary>
        /// Every direction found stiff gets this value; it is set rather than summed, so several
        /// connected lines still give 5.
        /// </summary>
        private const double DefaultStiffness = 5d;

        private readonly IUnitOfWork unitOfWork;
        private readonly PredefinedLineSupportGroupCache groupCache;

        /// <summary>
        /// Shared by all Export calls on this instance, so an edge already exported for one
        /// connected element is not exported again for another.
        /// </summary>
        private readonly List<LineSegment3D> exportedSegments = new List<LineSegment3D>();
        private readonly List<ILineSupport> lineSupports = new List<ILineSupport>();

        public EdgeConnectionLineSupportExport(IUnitOfWork unitOfWork, PredefinedLineSupportGroupCache groupCache)
        {
            this.unitOfWork = unitOfWork;
            this.groupCache = groupCache;
        }

        /// <summary>
        /// Returns the internal list itself, so later Export calls keep adding to a list a caller
        /// already holds.
        /// </summary>
        public List<ILineSupport> GetLineSupports() => lineSupports;

        public EdgeConnectionLineSupportExport Export(
            IElementDefinition<ICoverMark> slab, List<Guid> slabElementGuidsToIgnore,
            PlasticShellElement connectedElement, int supportIndex, List<LineSegment3D> coverSegments)
        {
            // Counts pieces actually exported in this call, not edges, so names within one call
            // run 0, 1, 2 even across edges; supportIndex keeps separate calls apart.
            var edgeCounter = 0;

            foreach (var plasticEdge in connectedElement.GetEdges())
            {
                var stiffnesses = ResolveStiffnesses(plasticEdge, slabElementGuidsToIgnore);
                if (stiffnesses.IsFree())
                {
                    continue;
                }

                var segment = ClipToSlabGeometry(TransformEdgeToSlabSystem(plasticEdge, slab), slab);
                if (!segment.Any())
                {
                    continue;
                }

                // Edges with equal stiffnesses produce the same key and label here, so they are
                // looked up under the same entry.
                var edgeTypeGuid = groupCache.GetOrCreate(stiffnesses, "PREFAB Edge " + PredefinedLineSupportGroupCache.ToKey(stiffnesses));
                var element = unitOfWork.ElementRepository.Get(plasticEdge.GetElementGuid());
                // Support rotation is the edge resultant's negative force Y axis, taken out of the
                // edge element's frame by the inverse rotation and into the slab's by its
                // quaternion, matching how the segment itself is moved. The chain works on copies,
                // so the resultant axis and the element quaternion stay as they are.
                var rotation = plasticEdge.Resultant.GetUnitForceY().DeepCopy().Scale(-1)
                    .Rotate(element.Quaternion.DeepCopy().Inverse()).Rotate(slab.Element.Quaternion);
                var connectedShellName = GetConnectedShellName(plasticEdge, slabElementGuidsToIgnore);

                foreach (var lineSegment3D in segment)
                {
                    // Cover segments come from the caller and are only read here, while
                    // exportedSegments grows below.
                    if (IsOverlappingAnySegment(lineSegment3D, coverSegments) || IsOverlappingAnySegment(lineSegment3D, exportedSegments))
                    {
                        continue;
                    }

                    var lineSupport = new LineSupport(lineSegment3D.Point1, lineSegment3D.Point2, rotation)
                    {
                        Guid = Guid.NewGuid(),
                        Name = $"@LS{supportIndex}-{connectedShellName}-{edgeCounter}",
                        EdgeType = edgeTypeGuid
                    };

                    lineSupports.Add(lineSupport);
                    exportedSegments.Add(lineSegment3D);
                    edgeCounter++;
                }
            }

            return this;
        }

        private LineSegment3D TransformEdgeToSlabSystem(PlasticEdge plasticEdge, IElementDefinition<ICoverMark> slab)
        {
            var element = unitOfWork.ElementRepository.Get(plasticEdge.GetElementGuid());
            // The edge's coordinates local to its own element are reused as coordinates local to
            // the slab, which re-places the edge relative to the slab.
            return plasticEdge.Get3DLineSegment().TransformGlobalToLocal(element.Quaternion, element.Placement).TransformLocalToGlobal(slab.Element.Quaternion, slab.Element.Placement);
        }

        private static bool IsOverlappingAnySegment(LineSegment3D edgeSegment, List<LineSegment3D> segments)
        {
            return segments.Any(seg => seg.ParallelIntersections(edgeSegment).ToleranceDefault().Count() >= 2);
        }

        private static List<LineSegment3D> ClipToSlabGeometry(LineSegment3D segment, IElementDefinition<ICoverMark> slab)
        {
            var localSegment = segment.TransformGlobalToLocal(slab.Element.Quaternion, slab.Element.Placement);

            if (localSegment is null)
            {
                return new List<LineSegment3D>();
            }

            var clippedSegments = slab.Mark.Geometry.GetLineSegmentsInside(localSegment).ToleranceDefault();

            return clippedSegments.Select(seg => seg.TransformLocalToGlobal(slab.Element.Quaternion, slab.Element.Placement)).ToList();
        }

        /// <summary>
        /// Collects names from connected lines not ignored, taking the line support's name for
        /// supports and the element's name otherwise; if nothing is collected the result is
        /// "unknown".
        /// </summary>
        private string GetConnectedShellName(PlasticEdge plasticEdge, List<Guid> guidsToIgnore)
        {
            var names = new List<string>();

            foreach (var plasticLine in plasticEdge.ConnectedTo)
            {
                if (guidsToIgnore.Contains(plasticLine.GetElementGuid()))
                {
                    continue;
                }

                if (plasticLine.IsSupport())
                {
                    var lineSupport = unitOfWork.LineSupportRepository.Get(plasticLine.GetElementGuid());
                    names.Add(lineSupport.Name);
                }
                else
                {
                    var element = unitOfWork.ElementRepository.Get(plasticLine.GetElementGuid());
                    names.Add(element.Name);
                }
            }

            var name = string.Join(", ", names);

            return string.IsNullOrEmpty(name) ? "unknown" : name;
        }

        /// <summary>
        /// For each of the six directions along the edge resultant's force axes, a direction is set
        /// stiff when any non-ignored connected line and the edge itself both have stiffness in it.
        /// Directions that no line qualifies for keep the value of a new Stiffnesses. For example,
        /// if only one connected line resists along +Z and the edge does too, only
        /// MovingLocalZ.Positive becomes 5.
        /// </summary>
        private static Stiffnesses ResolveStiffnesses(PlasticEdge plasticEdge, List<Guid> guidsToIgnore)
        {
            var stiffnesses = new Stiffnesses();

            foreach (var plasticLine in plasticEdge.ConnectedTo.Where(x => !guidsToIgnore.Contains(x.GetElementGuid())))
            {
                if (plasticLine.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceX().DeepCopy().Scale(-1)) && plasticEdge.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceX().DeepCopy().Scale(-1)))
                {
                    stiffnesses.MovingLocalX.Negative = DefaultStiffness;
                }

                if (plasticLine.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceX()) && plasticEdge.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceX()))
                {
                    stiffnesses.MovingLocalX.Positive = DefaultStiffness;
                }

                if (plasticLine.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceY().DeepCopy().Scale(-1)) && plasticEdge.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceY().DeepCopy().Scale(-1)))
                {
                    stiffnesses.MovingLocalY.Negative = DefaultStiffness;
                }

                if (plasticLine.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceY()) && plasticEdge.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceY()))
                {
                    stiffnesses.MovingLocalY.Positive = DefaultStiffness;
                }

                if (plasticLine.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceZ().DeepCopy().Scale(-1)) && plasticEdge.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceZ().DeepCopy().Scale(-1)))
                {
                    stiffnesses.MovingLocalZ.Negative = DefaultStiffness;
                }

                if (plasticLine.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceZ()) && plasticEdge.HasStiffnessInDirection(plasticEdge.Resultant.GetUnitForceZ()))
                {
                    stiffnesses.MovingLocalZ.Positive = DefaultStiffness;
                }
            }

            return stiffnesses;
        }
    }
}
