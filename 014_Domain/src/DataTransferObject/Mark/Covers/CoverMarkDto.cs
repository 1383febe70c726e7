/*
 * Defines a cover mark: 2D geometry with holes, alignment points, a thickness and a span
 * direction. Slab and fictitious shell marks inherit these properties, and panel marks inherit
 * them through SlabMarkDto.
 */
using Common.DataModels;
using Domain.DataModels;
using Domain.DataTransferObject.GeometryParts;
using System.Collections.Generic;

using Point2D = Common.Geometry.Point2D;

namespace Domain.DataTransferObject.Mark.Covers
{
    public class CoverMarkDto : ElementMarkDto
    {
        public GeometryDto Geometry { get; set; }
        public IEnumerable<Point2D> PhysicalAlignment { get; set; }
        public double Thickness { get; set; }
        public Point2D SpanDirection { get; set; }
    }
}
