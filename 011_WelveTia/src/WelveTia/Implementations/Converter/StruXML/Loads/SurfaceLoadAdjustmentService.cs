/*
 * Turns surface loads into line loads wherever the parts of a load outside its assigned element
 * lie under a cover, and trims each surface load to the element it sits on. The public entry finds
 * each load's element, then subtracts the element outline from the load to get the outside pieces.
 * It splits those pieces into the strips under each cover and turns each strip into a uniform line
 * load along a cover edge. That line load is then tapered or shifted so its moment matches the
 * strip's moment, and the line load service adjusts it further. Error display is deferred for the
 * run, and no line loads are produced unless some cover is thicker than 1 mm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Enum;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Extensions;
using Common.Geometry;
using Domain.Converter;
using Domain.Converter.StruXML.Loads;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace WelveTia.Implementations.Converter.StruXML.Loads
{
    public class SurfaceLoadAdjustmentService : ISurfaceLoadAdjustmentService
    {
        private readonly ISlabGeometryConverterService slabGeometryConverterService;
        private readonly ILineLoadAdjustmentService lineLoadAdjustmentService;
        private readonly ILoadAdjustmentErrorReporter errorReporter;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Instance state that is recomputed at the start of every call to the public method, so
        /// its value reflects only the most recent call.
        /// </summary>
        private bool anyCoverElementsAboveMinThickness = false;

        public SurfaceLoadAdjustmentService(ISlabGeometryConverterService slabGeometryConverterService,
            ILineLoadAdjustmentService lineLoadAdjustmentService, ILoadAdjustmentErrorReporter errorReporter,
            IElementJoinedMarkService elementJoinedMarkService)
        {
            this.slabGeometryConverterService = slabGeometryConverterService;
            this.lineLoadAdjustmentService = lineLoadAdjustmentService;
            this.errorReporter = errorReporter;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public IEnumerable<ILineLoad3D> AdjustSurfaceLoadsToAssignedStructure(
            IEnumerable<ISurfaceLoad3D> surfaceLoads,
            IEnumerable<IElementDefinition<ICoverMark>> elements
        )
        {
            // Errors raised while the loads are adjusted are held back and shown together at the
            // end of the run.
            errorReporter.ShowImmediately = false;

            var lineLoads = new List<ILineLoad3D>();
            // ToDictionary throws if two elements share a Guid, so element Guids must be unique.
            var elementsLookup = elements.ToDictionary(x => x.Element.Guid, y => y);

            //Check for covers above 1mm if there are none, do not adjust line loads
            anyCoverElementsAboveMinThickness =
                elementJoinedMarkService.GetCoverElements().Any(x => x.Mark.Thickness > .001);
            if (!anyCoverElementsAboveMinThickness)
            {
                return lineLoads;
            }

            foreach (var surfaceLoad in surfaceLoads)
            {
                // A load whose element is not in the lookup gets a null element, which the
                // per-load method turns into an empty result.
                elementsLookup.TryGetValue(surfaceLoad.AssignedToElementGuid, out var assignedElement);
                lineLoads.AddRange(AdjustSurfaceLoadToAssignedStructure(surfaceLoad, assignedElement));
            }

            errorReporter.ShowAccumulatedErrors();
            errorReporter.ShowImmediately = true;

            return lineLoads;
        }

        private IEnumerable<ILineLoad3D> AdjustSurfaceLoadToAssignedStructure(ISurfaceLoad3D surfaceLoad,
            IElementDefinition<ICoverMark> assignedElement)
        {
            if (assignedElement == null)
            {
                return new List<ILineLoad3D>();
            }

            // Step 1. Locate and get the covers that intersect the element.
            var intersectingCovers = slabGeometryConverterService.GetIntersectingCovers(assignedElement.Element.Guid).ToList();

            // The transform is applied to a copy of the mark geometry, which is then expressed in
            // the surface load's local system so that both geometries can be combined in 2D.
            IGeometry localElementGeometry = assignedElement.Mark.Geometry.DeepCopy();
            var transformedElementGeometry = localElementGeometry.TransformToOtherLocalSystem(assignedElement.Element.Quaternion,
                assignedElement.Element.Placement, surfaceLoad.Quaternion, surfaceLoad.Placement);
            
            // Only the pieces outside the element go on to be split by covers, so every line load
            // returned comes from load lying off the element.
            var subtractedSurfaceLoads = CreateSurfaceLoadsOutsideElement(surfaceLoad, transformedElementGeometry); // Surface loads should not be removed or altered when they fall outside the structure

            // Step 2. Split the Surface Load into pieces that intersect the Cover(s)
            var coverLoads = GroupSurfaceLoadsByCover(subtractedSurfaceLoads, intersectingCovers);

            // Step 3. Subtract the cover from the split surface load
            var newLineLoads = ConvertCoverLoadsToLineLoads(coverLoads, surfaceLoad).SelectMany(x =>
                lineLoadAdjustmentService.AdjustLineLoadToAssignedStructure(x, assignedElement)).ToList();

            // Retain the remaining portion of the surface load on the element; a load with no part
            // on it, or with several separate parts, is kept unchanged rather than failing or
            // losing load
            var remainingGeometries = surfaceLoad.Geometry.Intersection(transformedElementGeometry).ToList();
            surfaceLoad.Geometry = remainingGeometries.Count == 1 ? remainingGeometries[0] : surfaceLoad.Geometry;
            // The surface load itself was changed in place above, so the caller keeps the trimmed
            // surface load alongside these line loads.
            return newLineLoads;
        }

        /// <summary>
        /// Each 2D piece left after subtracting the element becomes its own copy of the load,
        /// keeping the load's values and placement. An empty subtraction gives an empty list.
        /// </summary>
        private static List<ISurfaceLoad3D> CreateSurfaceLoadsOutsideElement(ISurfaceLoad3D surfaceLoad, IGeometry transformedElementGeometry)
        {
            var subtractedGeometries = 
                surfaceLoad.Geometry.DeepCopy().Subtract(transformedElementGeometry)
                    .ToList();

            var subtractedSurfaceLoads = new List<ISurfaceLoad3D>();
            foreach (var geo in subtractedGeometries)
            {
                var subtractedSurfaceLoad = surfaceLoad.DeepCopy();
                subtractedSurfaceLoad.Geometry = geo;
                subtractedSurfaceLoads.Add(subtractedSurfaceLoad);
            }

            return subtractedSurfaceLoads;
        }

        /// <summary>
        /// Each cover starts with an empty list and collects the load strips that lie under it. The
        /// working list is rewritten as it goes, so later covers see the pieces left by earlier
        /// ones.
        /// </summary>
        private Dictionary<IElementDefinition<ICoverMark>, List<ISurfaceLoad3D>> GroupSurfaceLoadsByCover(
            List<ISurfaceLoad3D> subtractedSurfaceLoads, List<IElementDefinition<ICoverMark>> intersectingCovers)
        {
            var coverLoads = intersectingCovers.ToDictionary(x => x, x => new List<ISurfaceLoad3D>());

            foreach (var cover in intersectingCovers)
            {
                for (int i = 0; i < subtractedSurfaceLoads.Count; i++)
                {
                    var intersectingGeoParts = SubtractCoverFromSurfaceLoadGeometry(subtractedSurfaceLoads[i], cover);
                    // The remaining parts lose area only if the cover overlaps the piece. For
                    // example, a piece of area 10 with 8 left after the cover strip differs by 2 ≥
                    // 1e-6, so it is split. A cover of zero thickness returns the whole piece and
                    // never splits it.
                    if (Math.Abs(intersectingGeoParts.Sum(x => x.Area()) - subtractedSurfaceLoads[i].Geometry.Area()) >=
                        Math.Pow(10, -6))
                    {
                        var tempGeometry = subtractedSurfaceLoads[i].Geometry.DeepCopy();
                        foreach (var changeGeo in intersectingGeoParts)
                        {
                            // Removing every remaining part leaves the region under the cover;
                            // only the first resulting piece of each subtraction is kept.
                            tempGeometry = tempGeometry.Subtract(changeGeo).First();
                        }

                        var newLoad = subtractedSurfaceLoads[i].DeepCopy();
                        newLoad.Geometry = tempGeometry;
                        coverLoads[cover].Add(newLoad);

                        // Add new geometry pieces into list
                        foreach (var geoPart in intersectingGeoParts)
                        {
                            var surfaceLoadPart = subtractedSurfaceLoads[i].DeepCopy();
                            surfaceLoadPart.Geometry = geoPart;
                            // Appended pieces are visited later in this same loop and by later
                            // covers; their area is unchanged by this cover, so they are not split
                            // again here.
                            subtractedSurfaceLoads.Add(surfaceLoadPart);
                        }

                        // Remove intial load
                        subtractedSurfaceLoads.RemoveAt(i);
                        // Steps back so the element that shifted into slot i after the removal is
                        // not skipped.
                        i--;
                    }
                }
            }

            return coverLoads;
        }

        private List<ILineLoad3D> ConvertCoverLoadsToLineLoads(Dictionary<IElementDefinition<ICoverMark>, List<ISurfaceLoad3D>> coverLoads,
            ISurfaceLoad3D surfaceLoad)
        {
            var newLineLoads = new List<ILineLoad3D>();

            // Covers that received no strips are skipped.
            foreach (var coverLoad in coverLoads.Where(x => x.Value.Any()))
            {
                // The resultants of a cover's strips are summed, and a total below 1e-6, which
                // includes any negative total, yields no line loads for that cover.
                if (coverLoad.Value.Sum(x => x.GetResultant()) >= Math.Pow(10, -6))
                {
                    /* Step 5. Create line load at the intersection between the Surface Load and the Cover.
                     * Create the Start and End points at the furthest point the line can be drawn on the Top or Bottom of the cover.
                     * Calculate the percentage that the Cover should take from the Surface Load. This is based off Covers Height derived from the Alignment.
                     * The loads are found by adding load starting at the percentage at start and increasing load until the geometry thickness has been reached.
                     */
                    var coverEdges = GetCoverEdgesOnLoadPlane(coverLoad.Key, surfaceLoad);

                    foreach (var surfaceLoad3D in coverLoad.Value)
                    {
                        var lineLoad = CreateLineLoadAlongCoverEdge(surfaceLoad, surfaceLoad3D, coverEdges);
                        if (lineLoad != null)
                        {
                            newLineLoads.Add(lineLoad);
                        }
                    }
                }
            }

            return newLineLoads;
        }

        /// <summary>
        /// Cover edges are built as 3D segments from the cover's placement, and only those lying in
        /// the surface load's plane are kept.
        /// </summary>
        private static List<LineSegment3D> GetCoverEdgesOnLoadPlane(IElementDefinition<ICoverMark> cover, ISurfaceLoad3D surfaceLoad)
        {
            return cover.Mark.Geometry.GetAllEdges().Select(x =>
                x.GetLineSegment3D(cover)).Where(x =>
                surfaceLoad.GetPlane().IsOnPlane(x)).ToList();
        }

        private static ILineLoad3D CreateLineLoadAlongCoverEdge(ISurfaceLoad3D surfaceLoad,
            ISurfaceLoad3D surfaceLoad3D, List<LineSegment3D> coverEdges)
        {
            foreach (var coverEdge in coverEdges)
            {
                var subsegment = surfaceLoad3D.Geometry.GetLineSegmentIntersections(coverEdge
                    .TransformGlobalToLocal(surfaceLoad3D.Quaternion, surfaceLoad3D.Placement)).ToList();
                // The first cover edge that crosses the strip's outline at exactly two points
                // gives the line. If no edge does, null is returned and the strip is dropped.
                if (subsegment.Count == 2)
                {
                    var newLineLoad = LineSegment2D.NewLineSegment().Point1(subsegment[0]).Point2(subsegment[1])
                        .TransformLocalToGlobal(surfaceLoad3D.Quaternion, surfaceLoad3D.Placement);
                    var lineLoad = CreateUniformLineLoad(surfaceLoad, surfaceLoad3D, newLineLoad);
                    CompensateMoment(lineLoad, surfaceLoad3D);
                    return lineLoad;
                }
            }

            return null;
        }

        private static ILineLoad3D CreateUniformLineLoad(ISurfaceLoad3D surfaceLoad, ISurfaceLoad3D surfaceLoad3D,
            LineSegment3D newLineLoad)
        {
            // Spreading the whole resultant evenly keeps the total force. For example, a resultant
            // of 12 on a segment of length 3 gives 4 at both ends.
            var length = newLineLoad.GetLength();
            var resultant = surfaceLoad3D.GetResultant();
            var result = new LineLoad3D
            {
                Guid = Guid.NewGuid(),
                AssignedToElementGuid = surfaceLoad.AssignedToElementGuid,
                LoadCaseGuid = surfaceLoad.LoadCaseGuid,
                LoadType = surfaceLoad.LoadType,
                Start = newLineLoad.Point1,
                End = newLineLoad.Point2,
                StartValue = resultant / length,
                EndValue = resultant / length,
                Direction = surfaceLoad.Direction
            };

            return result;
        }

        private static void CompensateMoment(ILineLoad3D newLineLoad, ISurfaceLoad3D surfaceLoad3D)
        {
            // Both moments are taken about the global origin, and the difference is rounded to
            // three decimals so that tiny mismatches count as zero.
            var difference = newLineLoad.GetMomentAroundPoint(new Point3D())
                .Subtract(surfaceLoad3D.GetMomentAroundPoint(new Point3D())).Round(3);
            // Tapering can correct only a moment mismatch in a single direction, and only when the
            // load does not act along the line. Otherwise the line is moved so that the resultants
            // coincide.
            if (difference.IsOneDirection() &&
                !newLineLoad.Get3DLine().Direction.IsParallel(newLineLoad.Direction))
            {
                TaperLineLoadToMatchMoment(newLineLoad, difference);
            }
            else
            {
                TranslateLineLoadToResultant(newLineLoad, surfaceLoad3D);
            }
        }

        private static void TaperLineLoadToMatchMoment(ILineLoad3D newLineLoad, Point3D difference)
        {
            //Adding the resultant load into that will create an equal resultant force and moment
            double resultantLoad = 0;
            var absDifference = difference.DeepCopy().Abs();

            if (difference.X.Round(3) != 0)
            {
                // Adding +q at the start and −q at the end of a line of length L adds no net force
                // but adds a moment of qL²/6, so q = 6M/L². For example, M = 2 and L = 2 give q =
                // 3. Only the first non-zero axis of the difference is used.
                resultantLoad = 6 * absDifference.X / Math.Pow(newLineLoad.GetLength(), 2);
            }
            else if (difference.Y.Round(3) != 0)
            {
                resultantLoad = 6 * absDifference.Y / Math.Pow(newLineLoad.GetLength(), 2);
            }
            else if (difference.Z.Round(3) != 0)
            {
                resultantLoad = 6 * absDifference.Z / Math.Pow(newLineLoad.GetLength(), 2);
            }

            var taperVector = difference.DeepCopy().CrossProduct(newLineLoad.GetDirection()).ConvertToUnitVector() // Create vector that is perpendicular to the direction of the line load in the direction of the resulting moment
                .ScaleByPoint(newLineLoad.Direction); // Maintain the direction that the lineload is in

            var direction = taperVector.DeepCopy().ConvertToUnitVector(); // Create unit vector
            // Summing the components of the unit vector gives the sign applied to the correction.
            var valueMultiplier = direction.X + direction.Y + direction.Z; // Determines the IsPositive/IsNegative value for the resultant load

            resultantLoad *= valueMultiplier;
            // Equal and opposite changes at the two ends keep the uniform resultant while adding
            // the correcting moment.
            newLineLoad.StartValue += resultantLoad / taperVector.GetLength();
            newLineLoad.EndValue -= resultantLoad / taperVector.GetLength();
        }

        private static void TranslateLineLoadToResultant(ILineLoad3D newLineLoad, ISurfaceLoad3D surfaceLoad3D)
        {
            // Both endpoints move by the same offset, which carries the line load's resultant
            // point onto the strip's resultant point without changing its length or values.
            var surfaceLoad3DResultantLocation = surfaceLoad3D.GetResultantLocation();
            var newLineLoadResultantLocation = newLineLoad.GetResultantLocation();
            var differenceInCenterLocations =
                surfaceLoad3DResultantLocation.DeepCopy().Subtract(newLineLoadResultantLocation);
            newLineLoad.Start.Add(differenceInCenterLocations);
            newLineLoad.End.Add(differenceInCenterLocations);
        }

        /// <summary>
        /// Returns the parts of the load geometry that are not under any strip of the cover. A
        /// zero-thickness cover returns an untouched copy, which callers read as no overlap.
        /// </summary>
        public List<IGeometry> SubtractCoverFromSurfaceLoadGeometry(ISurfaceLoad3D surfaceLoad, IElementDefinition<ICoverMark> intersectingCover)
        {
            var intersectingGeometry = new List<IGeometry>() { surfaceLoad.Geometry.DeepCopy() };

            var coverThickness = intersectingCover.Mark.Thickness;
            if (coverThickness.Equals(0))
            {
                return intersectingGeometry;
            }

            var coverEdges = intersectingCover.Mark.Geometry.GetAllEdges().Select(x =>
                x.GetLineSegment3D(intersectingCover)).Where(x =>
                surfaceLoad.GetPlane().IsOnPlane(x));

            var newGeometries = new List<IGeometry> { surfaceLoad.Geometry.DeepCopy() };

            foreach (var coverEdge in coverEdges)
            {
                var coverSectionGeometry = CreateCoverSectionGeometry(surfaceLoad, intersectingCover, coverEdge, coverThickness);
                // Each edge's strip is subtracted from all pieces produced so far, so one piece
                // can split into several.
                newGeometries = newGeometries.SelectMany(x => x.Subtract(coverSectionGeometry)).ToList();
            }

            return newGeometries;
        }

        /// <summary>
        /// Builds, in the load's 2D system, a rectangle that is as long as the cover edge and as
        /// wide as the cover thickness, placed according to the cover's alignment.
        /// </summary>
        private static Geometry CreateCoverSectionGeometry(ISurfaceLoad3D surfaceLoad, IElementDefinition<ICoverMark> intersectingCover, LineSegment3D intersectingEdge, double coverThickness)
        {
            var coverAngle = intersectingCover.Mark.GetAlignment();
            // A Bottom alignment shifts the strip back by a full thickness, Center shifts it by
            // half, and any other alignment starts it at the edge.
            var alignmentThicknessMultiplier = coverAngle == TopBottomCenter.Bottom ? -1 : coverAngle == TopBottomCenter.Center ? -.5 : 0;

            var point1 = intersectingEdge.Point1.TransformGlobalToLocal(surfaceLoad.Quaternion, surfaceLoad.Placement);
            var point2 = intersectingEdge.Point2.TransformGlobalToLocal(surfaceLoad.Quaternion, surfaceLoad.Placement);

            var edgeLineSegment = LineSegment2D.NewLineSegment().Point1(point1).Point2(point2);
            // The cover's forward vector, expressed in the load's plane, sets the direction across
            // the strip, and its length is set to the cover thickness.
            var thicknessVector = intersectingCover.Element.Quaternion.GetForwardVector().TransformToPoint2D(surfaceLoad.Quaternion).ConvertToUnitVector().Scale(coverThickness);

            //Create points inside line segment just offset by the thickness of the cover to create a more exact shape
            var point1Thickness = edgeLineSegment.Point1.DeepCopy().Add(thicknessVector.DeepCopy().Scale(alignmentThicknessMultiplier));
            var point2Thickness = edgeLineSegment.Point2.DeepCopy().Add(thicknessVector.DeepCopy().Scale(alignmentThicknessMultiplier));

            //Create remaining two points to subtract a section of the surface geometry
            var coverPoint1 = point2Thickness.DeepCopy().Add(thicknessVector);
            var coverPoint2 = point1Thickness.DeepCopy().Add(thicknessVector);

            //Subtract covered geometry
            var edge1 = new Edge()
            {
                Points = new List<Point2D> { point1Thickness, point2Thickness },
                EdgeType = EdgeType.Line
            };

            var edge2 = new Edge()
            {
                Points = new List<Point2D> { point2Thickness, coverPoint1 },
                EdgeType = EdgeType.Line
            };

            var edge3 = new Edge()
            {
                Points = new List<Point2D> { coverPoint1, coverPoint2 },
                EdgeType = EdgeType.Line
            };

            var edge4 = new Edge()
            {
                Points = new List<Point2D> { coverPoint2, point1Thickness },
                EdgeType = EdgeType.Line
            };

            var contour1 = new Contour(new List<IEdge> { edge1, edge2, edge3, edge4 });

            return new Geometry()
            {
                OuterGeometry = contour1,
            };
        }
    }
}
