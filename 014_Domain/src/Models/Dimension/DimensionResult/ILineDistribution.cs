/*
 * Describes one straight load segment by its end points (x1, y1) and (x2, y2). It declares queries
 * on that segment: minimum, maximum and absolute maximum values, length, the load at a position,
 * resultant, moment and resultant location, and a sub-segment or partial resultant between two
 * positions. It also implements the min/max, average, line and direction interfaces,
 * IFloatingEquatable and IEquatable.
 */
using System;
using Common.Geometry;
using Common.InversionOfControl;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Math;
using JetBrains.Annotations;

namespace Domain.Models.Dimension.DimensionResult
{
    public interface ILineDistribution : IMinMax<double>, IAverage, ILineSegment2DExtension, ILine2DExtensions, IDirection<Point2D>,
        IFloatingEquatable<ILineDistribution>, IEquatable<ILineDistribution>
    {
        double x1 { get; set; }
        double x2 { get; set; }
        double y1 { get; set; }
        double y2 { get; set; }

        double GetCenterX();
        double GetMinimumValue();
        double GetMaximumValue();
        double GetMaximumAbsoluteValue();


        double GetLength();
        double GetResultant();
        double GetResultantMoment();
        double GetLoadAt(double x);

        LineSegment2D GetLineSegment2D();

        ILineDistribution GetLoadBetween(double start, double end);
        double GetResultantBetweenPoints(double point1, double point2);
        double GetResultantMomentBetweenPoints(double point1, double point2);

        double GetResultantLocation();

        /// <summary>
        /// decimalTolerance takes the value 4 when the caller leaves it off.
        /// </summary>
        bool IsAllLoadValuesEqual(ILineDistribution other, [UsedImplicitly] int decimalTolerance = 4);
    }
}
