/*
 * Builds a four-sided line contour from a bottom and a top segment and pairs it with a material
 * identifier. The corners run top Point1, top Point2, bottom Point2, bottom Point1 and back, so
 * the two segments must point the same way or the outline crosses itself. Each edge stores its own
 * DeepCopy results, so ContourCalculator's reference check drops each edge's end point and keeps
 * four vertices.
 */
using System;
using System.Collections.Generic;

using Common.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.GeometryParts
{
    public class ContourWithMaterial
    {
        #region {.................  D A T A  ...............}
        private readonly LineSegment2D topLine;
        private readonly LineSegment2D bottomLine;

        /// <summary>
        /// Only stored here; GetContour does not read it.
        /// </summary>
        public readonly Guid material;
        #endregion

        #region {............... C O N S T ................}
        public ContourWithMaterial(Guid material, LineSegment2D bottomLine, LineSegment2D topLine)
        {
            this.material = material;

            this.bottomLine = bottomLine;
            this.topLine = topLine;
        }
        #endregion

        #region {.............  P U B L I C ..............}
        public IContour GetContour()
        {
            // Taking the bottom line's endpoints in reverse keeps consecutive edges joined end to
            // start around the quadrilateral.
            Point2D p0 = this.topLine.Point1;
            Point2D p1 = this.topLine.Point2;
            Point2D p2 = this.bottomLine.Point2;
            Point2D p3 = this.bottomLine.Point1;

            List<Point2D> points1 = new List<Point2D>() { p0.DeepCopy(), p1.DeepCopy() };
            List<Point2D> points2 = new List<Point2D>() { p1.DeepCopy(), p2.DeepCopy() };
            List<Point2D> points3 = new List<Point2D>() { p2.DeepCopy(), p3.DeepCopy() };
            List<Point2D> points4 = new List<Point2D>() { p3.DeepCopy(), p0.DeepCopy() };

            Edge edge1 = new Edge(){Points = points1, EdgeType = EdgeType.Line };
            Edge edge2 = new Edge(){Points = points2, EdgeType = EdgeType.Line };
            Edge edge3 = new Edge(){Points = points3, EdgeType = EdgeType.Line };
            Edge edge4 = new Edge(){Points = points4, EdgeType = EdgeType.Line };

            List<Edge> edges = new List<Edge>() { edge1,edge2,edge3,edge4};

            return new Contour() { Edges = edges };
        }
        #endregion
    }
}
