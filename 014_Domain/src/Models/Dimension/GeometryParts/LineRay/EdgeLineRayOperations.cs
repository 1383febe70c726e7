using System;
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts.ExtensionMethods;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    /// <summary>
    /// Ray test against a set of edges. The point and edges are deep-copied because Direction
    /// rotates them in place.
    /// </summary>
    public class EdgeLineRayOperations : IDirection2DBuilder<IEdgeLineRayOperations>, IEdgeLineRayOperations
    {
        private readonly Point2D point;
        private Point2D direction;
        protected double Tolerance;
        private readonly List<IEdge> edges = new List<IEdge>();

        public EdgeLineRayOperations(Point2D point, IEnumerable<IEdge> edges)
        {
            this.point = point.DeepCopy();

            foreach (IEdge edge in edges)
            {
                this.edges.Add(edge.DeepCopy());
            }
        }

        public IEdgeLineRayOperations Direction(double x, double y)
        {
            // This overload applies the same rotation and the same guard as the point overload.
            return Direction(new Point2D(x, y));
        }

        public IEdgeLineRayOperations Direction(Point2D inputDirection)
        {
            if (direction != null)
            {
                throw new Exception("Direction can only be set once.");
            }

            direction = inputDirection;

            // The dot products with the x and y axes are the cosine and sine of the direction's angle.
            // Rotating by minus that angle turns the direction onto +x, the axis the edge test casts along.
            Point2D unitDirection = inputDirection.ConvertToUnitVector();
            double angle = -Math.Atan2(new Point2D(0, 1).DotProduct(unitDirection), new Point2D(1, 0).DotProduct(unitDirection));

            foreach (IEdge edge in edges)
            {
                edge.Rotate(angle);
            }

            point.Rotate(angle);

            return this;
        }

        public IEdgeLineRayOperations SetDecimalTolerance(int decimalTolerance)
        {
            Tolerance = Math.Pow(10, -decimalTolerance);
            return this;
        }

        public IEdgeLineRayOperations SetTolerance(double tolerance)
        {
            Tolerance = tolerance;
            return this;
        }
        
        public bool IsIntersecting()
        {
            foreach (IEdge edge in edges)
            {
                // Only a result of 1, a proper crossing, counts. Results of 0 (miss) and 2 (point
                // on the edge) both give false.
                if (edge.LineRayIsIntersectingEdge(point, Tolerance) == 1)
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
