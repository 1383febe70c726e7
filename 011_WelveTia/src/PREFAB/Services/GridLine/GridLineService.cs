/*
 * Builds a display name for a vertical plane from the project's grid lines. A plane lying on a
 * grid line takes that grid line's name. Any other plane is named after its nearest grid lines on
 * either side, found through signed distances to the parallel grid lines. Other planes that hold
 * physical elements can get the same derived name, so those duplicates are numbered by how close
 * they are to a grid line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Domain.Models.Dimension.Axis;
using Domain.Services.Element;
using Domain.Services.GridLine;
using Domain.UnitOfWork;

namespace PREFAB.Services.GridLine
{
    public class GridLineService : IGridLineService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public GridLineService(IUnitOfWork unitOfWork, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
        }

        public string GetGridLineName(Plane plane, bool includeText = true)
        {
            var gridLineText = includeText ? $"{architectureLanguage.GridLine.UppercaseFirst()} " : "";
            var elevationText = includeText ? $"{architectureLanguage.Elevation.UppercaseFirst()} " : "";

            // A null or non-vertical plane gets an empty name before any repository lookup, which
            // also keeps DistanceToGridLines from returning null to GridLineName.
            if (plane is null || !plane.IsVerticalPlane())
                return "";

            var gridLine = unitOfWork.GridLineRepository.GetGridLineFromPlane(plane);

            if (gridLine != null)
                return gridLineText + unitOfWork.GridLineRepository.GetGridLineFromPlane(plane).GetGridLineName();

            // This collects every parallel vertical plane that holds physical elements and lies on
            // no grid line, with its derived name, so name clashes can be found.
            var planesWithGridLines = GetPlanesWithNamesNotOnGridLine(plane);

            var thisPlaneName = GridLineName(plane);
            // When no parallel grid line exists, the result is the elevation label alone, or an
            // empty string when includeText is false.
            if (thisPlaneName == "")
                return elevationText;

            // Planes sharing this derived name are ordered by their smallest absolute distance to
            // any parallel grid line, so the plane nearest a grid line comes first.
            var planesWithSameNameWeight = planesWithGridLines
                .Where(x => x.Value == thisPlaneName)
                .OrderBy(x => DistanceToGridLines(x.Key)
                    .Values.Select(Math.Abs).Min())
                .ToDictionary(x => x.Key, y => y.Value);

            if (planesWithSameNameWeight.Count == 1)
                return elevationText + planesWithSameNameWeight.First().Value;

            // Each clashing name gets a 1-based suffix in dictionary order; with two planes named
            // "A-B", they become "A-B (1)" and "A-B (2)".
            for (int i = 0; i < planesWithSameNameWeight.Count; i++)
            {
                planesWithSameNameWeight[planesWithSameNameWeight.Keys.ElementAt(i)] +=
                    $" ({i + 1})";
            }
            return elevationText + planesWithSameNameWeight.First(x => x.Key.Equals(plane)).Value;
        }
        private Dictionary<Plane, string> GetPlanesWithNamesNotOnGridLine(Plane plane)
        {
            var uniquePlanes = elementService.GetUniquePlanesWithPhysicalElements()
                .Where(x => x.IsVerticalPlane()).ToList()
                .Where(x => x.IsPlaneParallel(plane, 9)).ToList();

            var gridLinePlanes = unitOfWork.GridLineRepository.GetGridLinesFromPlaneSelection(uniquePlanes);

            var planesNotOnGridLines = uniquePlanes
                .Where(p => gridLinePlanes.All(p2 => !p2.GetPlane().Equals(p, 9))).ToList();

            var planesWithNamesNotOnGridLine = new Dictionary<Plane, string>();

            planesNotOnGridLines.ForEach(x => planesWithNamesNotOnGridLine.Add(x, GridLineName(x)));

            return planesWithNamesNotOnGridLine;
        }
        private string GridLineName(Plane plane)
        {
            var distanceToGridLines = DistanceToGridLines(plane);
            if (!distanceToGridLines.Any())
                return "";
            // A signed distance of exactly zero means the plane coincides with that grid line, so
            // its name is used directly.
            if (distanceToGridLines.Any(x => x.Value == 0))
                return distanceToGridLines
                    .First(x => x.Value == 0).Key.GetGridLineName()??"";


            // The nearest grid line on the positive side and the nearest on the negative side are
            // picked; when a side has none, FirstOrDefault yields a pair with a null key.
            var greaterGridLine = distanceToGridLines
                .Where(x => x.Value > 0)
                .OrderBy(x => x.Value)
                .FirstOrDefault();

            var lesserGridLine = distanceToGridLines
                .Where(x => x.Value < 0)
                .OrderByDescending(x => x.Value)
                .FirstOrDefault();

            // After the swap the nearer grid line comes first. With A at +6 and B at -1 the name
            // is "B-A". With grid lines only at +2 (A), the swap leaves a null first key and the
            // name is "-A". With grid lines only at -3 (B), the name is "B-".
            if (greaterGridLine.Key is null || lesserGridLine.Key is null || Math.Abs(greaterGridLine.Value) > Math.Abs(lesserGridLine.Value))
                (lesserGridLine, greaterGridLine) = (greaterGridLine, lesserGridLine);

            return $"{""}" + $"{greaterGridLine.Key?.GetGridLineName()}" + $"-{lesserGridLine.Key?.GetGridLineName()}";
        }

        /// <summary>
        /// Returns each grid line parallel to the plane with its signed distance to it, or null
        /// when the plane is null or not vertical.
        /// </summary>
        private Dictionary<IGridLine, double> DistanceToGridLines(Plane plane)
        {
            if (plane is null)
                return null;
            if (!plane.IsVerticalPlane())
                return null;

            var planes = unitOfWork.GridLineRepository.GetAll().Where(x => x.GetPlane().IsPlaneParallel(plane, 6))
                .ToList();

            var distanceBetweenPlanes = planes.Select(x => x.GetPlane().DistanceBetweenParallelPlanes(plane)).ToList();

            // The sign comes from the dot product of the unit vector, pointing from the grid
            // line's point to the plane's point, with the plane's normal. It is +1 when the plane
            // lies on the side its normal points to, including a dot product of exactly zero, and
            // -1 otherwise.
            var directions = planes.Select(x =>
                    plane.Point.DeepCopy().Subtract(x.GetPlane().Point).ConvertToUnitVector()
                        .DotProduct(plane.NormalVector3D))
                .Select(x => x < 0 ? -1 : 1).ToList();

            var signedDistanceBetweenPlanes = distanceBetweenPlanes
                .Select((t, i) => t * directions[i]).ToList();

            var distanceToGridLines = new Dictionary<IGridLine, double>();
            for (int i = 0; i < planes.Count; i++)
            {
                distanceToGridLines.Add(planes[i], signedDistanceBetweenPlanes[i]);
            }

            return distanceToGridLines;
        }
    }
}
