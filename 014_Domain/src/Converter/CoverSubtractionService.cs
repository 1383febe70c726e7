/*
 * Cuts a cover's footprint out of a slab's 2D geometry. Each straight cover edge is kept if some
 * straight slab edge meets it in exactly two parallel intersection points. For each kept edge, a
 * rectangle is built in the slab's local plane: its width is the cover thickness, measured along
 * the cover's forward direction and shifted by the cover's alignment. Each rectangle is subtracted
 * from every piece produced so far. The result can therefore hold several geometries.
 */
using Common.Enum;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Services.Element;
using Domain.Services.Section;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Converter
{
    public interface ICoverSubtractionService
    {
        List<IGeometry> SubtractCoverFromSlabGeometry(IElementDefinition<ICoverMark> element, IElementDefinition<ICoverMark> intersectingCover);
    }

    public class CoverSubtractionService : ICoverSubtractionService
    {
        public List<IGeometry> SubtractCoverFromSlabGeometry(IElementDefinition<ICoverMark> element, IElementDefinition<ICoverMark> intersectingCover)
        {
            var newMarkGeometries = new List<IGeometry>() { element.Mark.Geometry.DeepCopy() };

            var thickness = intersectingCover.Mark.Thickness;

            // A cover thinner than 1e-6 cuts nothing, so a copy of the slab geometry is returned
            // as the single piece.
            if (thickness < Math.Pow(10, -6))
            {
                return newMarkGeometries;
            }

            var slabEdges3D = element.Mark.Geometry.GetAllEdges().Where(x => x.EdgeType == EdgeType.Line).Select(x => x.GetLineSegment3D(element)).ToList();

            // Kept edges need exactly two parallel intersections with some slab edge. This query
            // is lazy and runs when the loop below enumerates it.
            var intersectingLinesOfCover = intersectingCover.Mark.Geometry.GetAllEdges().Where(x => x.EdgeType == EdgeType.Line).Select(x => x.GetLineSegment3D(intersectingCover))
                .Where(x => slabEdges3D.Any(e => e.ParallelIntersections(x).ToleranceDefault().Count() == 2));

            var calculatedGeometries = new List<IGeometry>() { element.Mark.Geometry.DeepCopy() };

            // The cover's forward vector is rotated by the inverse slab rotation into slab-local
            // axes. Point2D keeps only X and Y, and the result is normalised and scaled to the
            // thickness. A thickness of 0.2 gives an offset vector of length 0.2.
            var forwardOfCoverIgnoringZ = new Point2D(intersectingCover.Element.Quaternion.GetForwardVector().Rotate(element.Element.Quaternion.DeepCopy().Inverse())).ConvertToUnitVector()
                .Scale(thickness);

            foreach (var crossingLineOfCover in intersectingLinesOfCover)
            {
                var alignment = intersectingCover.Mark.GetAlignment();
                // Bottom gives -1, Center gives -0.5 and any other alignment gives 0. With Center
                // and thickness 0.2, the edge moves back by 0.1, so the strip spans 0.1 on each
                // side of it.
                var factor = alignment == TopBottomCenter.Bottom ? -1 : alignment == TopBottomCenter.Center ? -0.5 : 0;

                var crossingLineLocalOfCoverIgnoringZ = crossingLineOfCover.TransformGlobalToLocal(element.Element.Quaternion, element.Element.Placement);

                // Points 11 and 12 are the shifted edge; 21 and 22 lie one full thickness further
                // along. The order 11, 12, 21, 22 closes the quadrilateral.
                var point11InLocalSystemIgnoringZ = crossingLineLocalOfCoverIgnoringZ.Point1.DeepCopy().Add(forwardOfCoverIgnoringZ.DeepCopy().Scale(factor));
                var point12InLocalSystemIgnoringZ = crossingLineLocalOfCoverIgnoringZ.Point2.DeepCopy().Add(forwardOfCoverIgnoringZ.DeepCopy().Scale(factor));
                var point21InLocalSystemIgnoringZ = point12InLocalSystemIgnoringZ.DeepCopy().Add(forwardOfCoverIgnoringZ);
                var point22InLocalSystemIgnoringZ = point11InLocalSystemIgnoringZ.DeepCopy().Add(forwardOfCoverIgnoringZ);

                var coordinates = new Contour(new List<IEdge>
                {
                    new Edge()
                    {
                        Points = new List<Point2D> { point11InLocalSystemIgnoringZ, point12InLocalSystemIgnoringZ },
                        EdgeType = EdgeType.Line
                    },
                    new Edge()
                    {
                        Points = new List<Point2D> { point12InLocalSystemIgnoringZ, point21InLocalSystemIgnoringZ },
                        EdgeType = EdgeType.Line
                    },
                    new Edge()
                    {
                        Points = new List<Point2D> { point21InLocalSystemIgnoringZ, point22InLocalSystemIgnoringZ },
                        EdgeType = EdgeType.Line
                    },
                    new Edge()
                    {
                        Points = new List<Point2D> { point22InLocalSystemIgnoringZ, point11InLocalSystemIgnoringZ },
                        EdgeType = EdgeType.Line
                    }
                });

                var coverSectionGeometry = new Geometry()
                {
                    OuterGeometry = coordinates
                };

                // SelectMany flattens the results, so a cut that splits a piece into several keeps
                // them all for the next edge.
                calculatedGeometries = calculatedGeometries.SelectMany(x=> x.Subtract(coverSectionGeometry)).ToList();
            }

            return calculatedGeometries;
        }
    }
}
