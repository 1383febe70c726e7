/*
 * Adds a sequence of 2D physical alignment points to a mark, and bar marks build on it.
 */
using System.Collections.Generic;
using Point2D = Common.Geometry.Point2D;

namespace Domain.DataTransferObject.Mark
{
    public class ElementMarkPhysicalDto : ElementMarkDto
    {
        public IEnumerable<Point2D> PhysicalAlignment { get; set; }
    }
}
