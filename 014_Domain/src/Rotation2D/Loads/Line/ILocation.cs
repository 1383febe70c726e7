/*
 * Self-referencing generic contract in which T is the implementing type, so Add, Subtract and
 * cloning return that concrete type instead of the interface. It combines a location with a
 * Point2D, tests whether its X or Y coordinate stays constant, and checks and repairs its point
 * order.
 */
using System;
using Common;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;

namespace Domain.Rotation2D.Loads.Line
{
    public interface ILocation<T, TDimension> : IVector<TDimension>, IEquatable<T>
        , ILineSegment2DExtension, ILine2DExtensions, IDirection<Point2D>, ICenter<Point2D>, ICloneable<T>
        where T : ILocation<T, TDimension> where TDimension : Point2D
    {
        T Add(Point2D point);

        T Subtract(Point2D point);

        bool IsXPointConstant();

        bool IsYPointConstant();

        bool IsPointOrderWrong();

        void FixPointOrder();
    }
}
