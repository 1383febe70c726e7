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
            // This overload sets no rotation, and it does not guard against a second call.
            direction = new Point2D(x, y);
            return this;
        }

        public IEdgeLineRayOperations Direction(Point2D inputDirection)
        {
            if (direction != null)
            {
                throw new Exception("Direction can only be set once.");
            }

            direction = inputDirection;

            // The dot product with the x axis is the cosine of the direction's angle. That cosine
            // is what gets passed to Rotate.
            double angle = new Point2D(1, 0).DotProduct(inputDirection.ConvertToUnitVector());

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
