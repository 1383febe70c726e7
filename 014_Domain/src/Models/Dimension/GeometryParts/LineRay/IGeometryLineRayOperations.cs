/*
 * Declares the two base ray queries: whether the ray intersects, and the intersection points as
 * Point2D.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.Geometry;
using JetBrains.Annotations;

namespace Domain.Models.Dimension.GeometryParts.LineRay
{
    public interface IGeometryLineRayOperations
    {
        bool IsIntersecting();
        IEnumerable<Point2D> GetIntersections();
    }
}
