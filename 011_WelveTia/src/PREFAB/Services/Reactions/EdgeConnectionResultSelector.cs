/*
 * Builds DimensionResult3D entries for the edges of shell elements that have an edge connection
 * type set. Whether the request is by plane, as a flat list, or as a dictionary keyed by element
 * Guid, each element goes through GetElementLoads. For profiled plates this walks the outer
 * contour and holes of every internal panel; for other elements it walks the mark's outer contour
 * and holes. GetContourResults creates one result per connected edge and passes along the
 * contour's orientation and whether the contour is a hole.
 */
using System.Collections.Generic;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using WelveTia.Services.Element;
using System;
using System.Linq;
using System.Numerics;
using Domain.DataTransferObject.Enums;
using Line = Common.Geometry.Line;
using Plane = Common.Geometry.Plane;


namespace PREFAB.Services.Reactions
{
    public class EdgeConnectionResultSelector
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public EdgeConnectionResultSelector(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public IList<DimensionResult3D> GetLoadsOnPlane(Plane plane)
        {
            // Picks the FEM shell elements that lie on the given plane, then collects the edge
            // results of every one of them.
            var elements = elementJoinedMarkService.GetFEMShellElements().GetOnPlane(plane, 7);
            return GetElementsLoads(elements);
        }

        public IList<DimensionResult3D> GetElementsLoads(IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            var results = new List<DimensionResult3D>();
            foreach (var element in elements)
            {
                results.AddRange(GetElementLoads(element));
            }
            return results;
        }

        public Dictionary<Guid, IEnumerable<DimensionResult3D>> GetElementsLoadsDictionary(IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            var dictionary = new Dictionary<Guid, IEnumerable<DimensionResult3D>>();
            foreach (var element in elements)
            {
                // Dictionary.Add throws if two elements share the same Guid.
                dictionary.Add(element.Element.Guid, GetElementLoads(element));
            }
            return dictionary;
        }

        public IEnumerable<DimensionResult3D> GetElementLoads(IElementDefinition<ICoverMark> element)
        {
            if (element.Mark.Type == ElementType.ProfiledPlate)
            {
                // The mark is cast to a panel mark and wrapped in a new definition with the same
                // element, so the loads come from its internal panels instead of the cover
                // geometry.
                var mark = element.CastMark<IPanelMark>();
                return PanelResults(new ElementDefinition<IPanelMark>(unitOfWork)
                {
                    Element = element.Element,
                    Mark = mark
                });
            }
            // The outer contour is handled first with isHole false, then each hole with isHole
            // true.
            var loads = new List<DimensionResult3D>(GetContourResults(element, element.Mark.Geometry.OuterGeometry, false));
            foreach (IContour contour in element.Mark.Geometry.Holes)
            {
                loads.AddRange(GetContourResults(element, contour, true));
            }
            return loads;
        }

        private IEnumerable<DimensionResult3D> GetContourResults(IElementDefinition<ICoverMark> element, IContour contour, bool isHole)
        {

            var results = new List<DimensionResult3D>();
            // An EdgeConnectionType of Guid.Empty means the edge has no connection; a contour with
            // no connected edges returns an empty list before its orientation is computed.
            var edgeConnections = contour.Edges.Where(x => x.EdgeConnectionType != Guid.Empty).ToList();
            if (!edgeConnections.Any()) return results;

            // Orientation is computed once per contour and shared by all of its edges.
            var isClockwise = contour.Clockwise();
            foreach (IEdge edge in edgeConnections)
            {
                var result = new DimensionResult3D(unitOfWork, element, isClockwise, edge, isHole);
                results.Add(result);
            }

            return results;
        }

        private IEnumerable<DimensionResult3D> PanelResults(IElementDefinition<IPanelMark> element)
        {
            var results = new List<DimensionResult3D>();
            // Each internal panel's outer contour and holes are handled the same way as a single
            // cover's.
            foreach (var geometry in element.Mark.InternalPanels.Select(x => x.Geometry))
            {
                results.AddRange(GetContourResults(element, geometry.OuterGeometry, false));
                foreach (var hole in geometry.Holes)
                {
                    results.AddRange(GetContourResults(element, hole, true));
                }
            }

            return results;
        }
    }
}
