/*
 * Holds the drawing data for one edge-connection shape: four points, two dot positions and the
 * Guid that identifies it. All values are set once through the constructor and can only be read
 * afterwards.
 */
using Common.Geometry;
using System;

namespace PREFAB.Print.Drawing.Object
{
    public class EdgeConnectionShapeInfo
    {
        public Point2D Point1 { get; private set; }
        public Point2D Point2 { get; private set; }
        public Point2D Point3 { get; private set; }
        public Point2D Point4 { get; private set; }
        public Point2D DotPosition1 { get; private set; }
        public Point2D DotPosition2 { get; private set; }

        public Guid Guid { get; private set; }

        /// <summary>
        /// The Guid comes before the two dot positions in the parameter list, unlike the order of
        /// the properties above.
        /// </summary>
        public EdgeConnectionShapeInfo(Point2D point1, Point2D point2, Point2D point3, Point2D point4, Guid guid, Point2D dotPosition1, Point2D dotPosition2)
        {
            Point1 = point1;
            Point2 = point2;
            Point3 = point3;
            Point4 = point4;
            Guid = guid;
            DotPosition1 = dotPosition1;
            DotPosition2 = dotPosition2;
        }
    }
}
