/*
 * Turns StruXML contours into geometry rotated by the given quaternion. The outer outline always
 * comes from the first contour, while holes are built from the whole collection. IsClockwise
 * reports the winding of that same first outline. An empty collection makes First throw
 * InvalidOperationException.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Converter.StruXML;
using Domain.Models.Dimension.GeometryParts;
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells {
    public class ContourConverter {
        private readonly IEdgeTypeConverter edgeTypeConverter;

        public ContourConverter(IEdgeTypeConverter edgeTypeConverter) {
            this.edgeTypeConverter = edgeTypeConverter;
        }

        public IGeometry GetGeometry(IReadOnlyCollection<Contour_type> contourType, Quaternion quaternion) {
            return new Geometry {
                OuterGeometry = new Contour {Edges = edgeTypeConverter.CreateListOfEdges(contourType.First().Edge, quaternion)},
                Holes         = edgeTypeConverter.CreateListOfContours(contourType, quaternion)
            };
        }

        public bool IsClockwise(IReadOnlyCollection<Contour_type> contourType, Quaternion quaternion) {
            return new Contour(edgeTypeConverter.CreateListOfEdges(contourType.First().Edge, quaternion)).Clockwise();
        }
    }
}
