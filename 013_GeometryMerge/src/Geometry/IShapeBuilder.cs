/*
 * Fluent builder for one outline plus its holes; Build returns the next stage, of type T.
 */
using System.Collections.Generic;

namespace GeometryMerge.Geometry
{
    public interface IShapeBuilder<out T>
    {
        IShapeBuilder<T> AddPoint(double x, double y);
        IShapeBuilder<T> AddPoints(List<(double X, double Y)> points);

        IShapeBuilder<T> NewHole();

        T? Build();
    }
}
