/*
 * Finds which cover elements cross FEM shell elements, and rebuilds elements with new geometry. A
 * cover counts only if it is on the shell's storey or the one directly above or below, and its
 * bounding box meets the shell. It must also not lie in the shell's plane, or, in the single-guid
 * overload, not share the shell's forward direction. Finally, some outer edge of the cover must
 * lie in the shell plane and have a parallel intersection with a straight shell edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace Domain.Converter
{
    public class SlabGeometryConverterService : ISlabGeometryConverterService
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IUnitOfWork unitOfWork;

        public SlabGeometryConverterService(IElementJoinedMarkService elementJoinedMarkService, IUnitOfWork unitOfWork)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Every shell gets a dictionary entry, added before any filtering, so shells with no
        /// crossing covers map to an empty list.
        /// </summary>
        public Dictionary<Guid, List<IElementDefinition<ICoverMark>>> GetIntersectingCovers(IEnumerable<Guid> elementGuids)
        {
            // Covers are loaded and materialised once, then reused for every shell.
            var allCoverGeometry = this.elementJoinedMarkService.GetCoverElements().ToList();

            var intersecting = new Dictionary<Guid, List<IElementDefinition<ICoverMark>>>();

            foreach (var slabMark in this.elementJoinedMarkService.GetFEMShellElements(elementGuids))
            {
                var crossing = new List<IElementDefinition<ICoverMark>>();
                intersecting.Add(slabMark.Element.Guid, crossing);

                var slabStorey = slabMark.GetStorey();
                var storeyAboveSlab = this.unitOfWork.StoreyRepository.GetStoreyAbove(slabMark.GetStorey().Guid);
                var storeyBelowSlab = this.unitOfWork.StoreyRepository.GetStoreyBelow(slabMark.GetStorey().Guid);

                var relevantCovers = allCoverGeometry.Where(x=> x.IsBoxIntersecting(slabMark) && !x.GetPlane().Equals(slabMark.GetPlane()) && (x.GetStorey().Equals(slabStorey) || x.GetStorey().Equals(storeyAboveSlab) || x.GetStorey().Equals(storeyBelowSlab))).ToList();

                if (!relevantCovers.Any())
                {
                    continue;
                }
                // Lazy query, evaluated again for each cover tested below.
                var allSlabEdges3D = slabMark.Mark.Geometry.GetAllEdges().Where(edge => edge.EdgeType == EdgeType.Line).Select(edge => edge.GetLineSegment3D(slabMark));

                foreach (var cover in relevantCovers)
                {
                    // Only the cover's outer contour is used, and its edges are not filtered by
                    // edge type, unlike the slab edges.
                    var crossingLines = cover.Mark.Geometry.OuterGeometry.Edges.Select(x => x.GetLineSegment3D(cover)).ToList().ToList()
                        .Where(x => slabMark.Element.GetPlane().IsOnPlane(x, 6)).ToList();

                    if (!crossingLines.Any())
                    {
                        continue;
                    }
                    
                    // A single in-plane cover edge with any parallel intersection is enough. The
                    // subtraction service is stricter and requires exactly two.
                    if (crossingLines.ToList().Where(x => allSlabEdges3D.Any(slabEdge => slabEdge.ParallelIntersections(x).ToleranceDefault().Any())).Any())
                    {
                        crossing.Add(cover);
                    }
                }
            }

            return intersecting;
        }

        /// <summary>
        /// Works on a deep copy. With moveToOrigo, the minimum XY corner of the new outline is
        /// subtracted from the geometry, and the placement moves to where that corner lay in global
        /// space. For example, a corner at (2,3) becomes the local origin while the shape stays put
        /// globally.
        /// </summary>
        public IElementDefinition<ICoverMark> AssignNewGeometry(IElementDefinition<ICoverMark> element, IGeometry newGeometry, bool moveToOrigo = true)
        {
            var newElement = element.DeepCopy();

            newElement.Mark.Geometry = newGeometry;

            if (moveToOrigo)
            {
                var newPoint = newElement.Mark.Geometry.OuterGeometry.GetMinimumSizesXY();
                newElement.Mark.Geometry.Subtract(newPoint);
                // The corner is converted using the old placement before the placement is
                // overwritten, so this order must be kept.
                newElement.Element.Placement = newPoint.TransformLocalToGlobal(newElement.Element.Quaternion, newElement.Element.Placement);
            }

            return newElement;
        }

        /// <summary>
        /// Single-shell variant. It filters covers by storey first and uses their 3D bounding box.
        /// It rejects covers whose forward vector is parallel to the shell's within tolerance
        /// argument 6, instead of comparing planes.
        /// </summary>
        public IEnumerable<IElementDefinition<ICoverMark>> GetIntersectingCovers(Guid elementGuid)
        {
            var intersecting = new List<IElementDefinition<ICoverMark>>();

            var slabMark = this.elementJoinedMarkService.GetFEMShellElement(elementGuid);

            var slabStorey = slabMark.GetStorey();
            var storeyAboveSlab = this.unitOfWork.StoreyRepository.GetStoreyAbove(slabMark.GetStorey().Guid);
            var storeyBelowSlab = this.unitOfWork.StoreyRepository.GetStoreyBelow(slabMark.GetStorey().Guid);

            var relevantCovers = this.elementJoinedMarkService.GetCoverElements().Where(x => x.GetStorey().Equals(slabStorey) || x.GetStorey().Equals(storeyAboveSlab) || x.GetStorey().Equals(storeyBelowSlab)).Where(x => x.GetBoundingBox3D().IsIntersecting(slabMark) && !slabMark.Element.Quaternion.GetForwardVector().IsParallel(x.Element.Quaternion.GetForwardVector(), 6));

            foreach (var cover in relevantCovers)
            {
                var crossingLines = cover.Mark.Geometry.OuterGeometry.Edges.Select(x => x.GetLineSegment3D(cover)).ToList().Where(x => slabMark.Element.GetPlane().IsOnPlane(x, 6)).ToList();

                if (!crossingLines.Any())
                {
                    continue;
                }

                var allSlabEdges3D = slabMark.Mark.Geometry.GetAllEdges().Where(edge => edge.EdgeType == EdgeType.Line).Select(edge => edge.GetLineSegment3D(slabMark));

                if (crossingLines.ToList().Where(x => allSlabEdges3D.Any(slabEdge => slabEdge.ParallelIntersections(x).ToleranceDefault().Any())).Any())
                {
                    intersecting.Add(cover);
                }
            }

            return intersecting;
        }
    }
}
