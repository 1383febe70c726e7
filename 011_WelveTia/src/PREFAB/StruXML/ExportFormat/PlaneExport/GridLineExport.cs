/*
 * Builds the grid lines written to the StruXML export, one for each plane that holds exported
 * elements. OriginalPlanesOrdered pairs the element planes with grid lines from the repository.
 * GridLinesToExport walks those planes in order, reusing a stored grid line's identity where one
 * exists for the plane and creating a numbered placeholder otherwise. Exported lines are laid out
 * as parallel segments 5 apart along y, not at their model positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Axis;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using Ninject;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class GridLineExport:IGridLineExport
    {
        private readonly IUnitOfWork unitOfWork;

        public GridLineExport(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns planes matched by a stored grid line first, in the order of the unique grid
        /// lines, followed by the element planes that no grid line matched.
        /// </summary>
        public IEnumerable<Plane> OriginalPlanesOrdered(IEnumerable<IElementDefinition<ICoverMark>> input)
        {
            var elements = input.ToList();
            var uniqueWallPlanes = elements.Select(x => x.Element).GetUniqueVerticalPlanes().ToList();
            var result = new List<Plane>();

            var gridLines = unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName().ToList();
            var uniqueGridLines = gridLines.Select(x => x.GetLine()).GetUniqueLines();

            var matchingGridLines = new List<IGridLine>();
            foreach (var uniqueLine in uniqueGridLines)
            {
                // FirstOrDefault over the name-ordered list picks the first-named grid line among
                // those sharing the same geometry.
                var matchingGridLine = gridLines.FirstOrDefault(x => x.GetLine().Equals(uniqueLine).ToleranceDefault());
                if (matchingGridLine != null)
                {
                    matchingGridLines.Add(matchingGridLine);
                }
            }
            
            foreach (var matchingGridLine in matchingGridLines)
            {
                var gridLinePlane = matchingGridLine.GetPlane();
                var planeIndex = uniqueWallPlanes.FindIndex(x => x.Equals(gridLinePlane));
                if (planeIndex != -1)
                {
                    var wallInPlanes = elements.Where(x => x.Element.GetPlane().Equals(gridLinePlane)).ToList();
                    // Removing the matched plane stops it being added twice when several grid
                    // lines share it, and leaves only unmatched planes for the final loop; it is
                    // removed even if the check below fails.
                    uniqueWallPlanes.RemoveAt(planeIndex);

                    if (wallInPlanes.Any())
                    {
                        result.Add(gridLinePlane);
                    }
                }
            }

            foreach (var uniqueWallPlane in uniqueWallPlanes) result.Add(uniqueWallPlane);
            return result;
        }
        public IEnumerable<IGridLine> GridLinesToExport(IEnumerable<IElementDefinition<ICoverMark>> input)
        {
            var elements = input.ToList();

            var startPosition = 0;
            // Counts only placeholder lines, so they are numbered 1, 2, 3 and so on, independent
            // of stored grid line ids.
            var gridLineNumber = 1;

            var gridLines = new List<IGridLine>();

            foreach (var plane in OriginalPlanesOrdered(elements))
            {
                var gridLine = unitOfWork.GridLineRepository.GetGridLineFromPlane(plane);
                double length = 10;

                if (gridLine == null)
                {
                    var newGridLine = new GridLine
                    {
                        Guid = Guid.NewGuid(),
                        StartPoint = new Point2D(0, startPosition),
                        EndPoint = new Point2D(length, startPosition),
                        Id = gridLineNumber,
                        IdIsLetter = false,
                        Prefix = "UnNamed"
                    };
                    gridLines.Add(newGridLine);
                    gridLineNumber++;
                    // Placeholders keep the fixed length of 10; the k-th emitted line of either
                    // kind sits at y = 5(k-1).
                    startPosition += 5;
                }
                else
                {
                    // A stored grid line whose plane holds no element is skipped and does not
                    // advance startPosition.
                    var wallsInPlane = elements.Where(x => x.Element.GetPlane().Equals(plane)).ToList();

                    if (wallsInPlane.Any())
                    {
                        // The walls' 3D boxes are merged and flattened to 2D, then cut by the
                        // stored line to measure how far the walls extend along it.
                        var bbox2D3D = new BoundingBox2D(new BoundingBox3D(wallsInPlane.Select(x => x.GetBoundingBox3D())
                            .ToList()));
                        var intersectionPoints = bbox2D3D.GetLineIntersectionPoints(gridLine.GetLine().GetLine2D());

                        // Adds 3 for each wall beyond the first; for example, intersection points
                        // 8 apart with two walls give 8 + 3 = 11.
                        length = intersectionPoints[0].DistanceToPoint(intersectionPoints[1]) +
                                 (wallsInPlane.Count - 1) * 3;

                        // Keeps the stored identity fields but replaces the coordinates.
                        var newGridLine = new GridLine
                        {
                            Guid = gridLine.Guid,
                            StartPoint = new Point2D(0, startPosition),
                            EndPoint = new Point2D(length, startPosition),
                            Id = gridLine.Id,
                            IdIsLetter = gridLine.IdIsLetter,
                            Prefix = gridLine.Prefix
                        };
                        gridLines.Add(newGridLine);
                        startPosition += 5;
                    }
                }
            }
            return gridLines;
        }
    }
}
