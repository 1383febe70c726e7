/*
 * Carries one grid line as plain data: identifiers, a numeric id with a letter flag and a prefix,
 * and two 2D end points.
 */
using Point2D = Common.Geometry.Point2D;
using System;

namespace Domain.DataTransferObject.Axis
{
    public class GridLineDto
    {
        public Guid Guid { get; set; }
        public Int32 Id { get; set; }
        public Boolean IdIsLetter { get; set; }
        public String Prefix { get; set; }
        public Point2D StartPoint { get; set; }
        public Point2D EndPoint { get; set; }
    }
}
