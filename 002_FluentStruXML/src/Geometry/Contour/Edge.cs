// One edge of a contour as the line, arc and circle builders fill it. A line
// holds its start and end point, an arc and a circle their centre; angles are in radians.
using System;
using System.Collections.Generic;

namespace Fluent.StruXML.Geometry.Contour
{
    public class Edge
    {
        public EdgeType EdgeType { get; set; }

        public List<Point2D> Points { get; } = new List<Point2D>();

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        /// <summary>
        /// The library edge connection; Guid.Empty means none.
        /// </summary>
        public Guid EdgeConnectionType { get; set; }

        public bool IsStartPointJoined { get; set; }

        public bool IsEndPointJoined { get; set; }

        public bool MovingLocal { get; set; }

        /// <summary>
        /// A line starts at its first point; an arc at the point of its start angle on the circle.
        /// </summary>
        public Point2D GetStartPoint2D()
        {
            if (EdgeType == EdgeType.Line)
            {
                return new Point2D(Points[0].X, Points[0].Y);
            }

            return new Point2D(Points[0].X + Radius * Math.Cos(StartAngle), Points[0].Y + Radius * Math.Sin(StartAngle));
        }
    }
}
