/*
 * Extends the 2D point with Z. It adds 3D versions of the in-place arithmetic, tolerance checks
 * and copies, plus cross product, distances, percentage comparison and rotation by a Quaternion.
 * Several members repeat Point2D names, such as Scale, DeepCopy, GetLength, Abs and Round. These
 * hide the base members rather than override them, so the static type at the call site decides
 * which body runs. As in the base class, arithmetic changes this point and returns it for
 * chaining, and DeepCopy supplies independent copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;

using Common.FileManagement;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Newtonsoft.Json;

namespace Common.Geometry;

using Math = System.Math;

public sealed class Point3D : Point2D,
    ICloneable<Point3D>,
    IFloatingEquatable<Point3D>,
    IEquatable<Point3D>,
    IAddSubtractPoint<Point3D, Point3D>,
    IDistance<Point3D>,
    ILocalTransformation<Point2D>
{
    public Point3D()
    {
    }

    /// <summary>
    /// Calling it with two arguments leaves Z at 0, which Point2D relies on when it lifts a local
    /// point into 3D.
    /// </summary>
    public Point3D(double x = 0, double y = 0, double z = 0) : base(x, y)
    {
        Z = z;
    }

    /// <summary>
    /// Copies X and Y only; Z stays 0.
    /// </summary>
    public Point3D(Point2D objectToClone) : base(objectToClone)
    {
    }

    public Point3D(Point3D objectToClone)
    {
        X = objectToClone.X;
        Y = objectToClone.Y;
        Z = objectToClone.Z;
    }

    /// <summary>
    /// Builds the vector from the first point to the second; for example (1,1,1) to (2,3,4) gives
    /// (1,2,3).
    /// </summary>
    public Point3D(Point3D firstPoint3D, Point3D secondPoint3D)
    {
        X = secondPoint3D.X - firstPoint3D.X;
        Y = secondPoint3D.Y - firstPoint3D.Y;
        Z = secondPoint3D.Z - firstPoint3D.Z;
    }

    [JsonProperty(Order = 3)]
    public double Z { get; set; }

    public Point3D MaximumSize(double x, double y, double z)
    {
        X = Math.Max(X, x);
        Y = Math.Max(Y, y);
        Z = Math.Max(Z, z);
        return this;
    }

    public Point3D MaximumSize(Point3D other)
    {
        if (other == null)
            return this;
        X = Math.Max(X, other.X);
        Y = Math.Max(Y, other.Y);
        Z = Math.Max(Z, other.Z);
        return this;
    }

    /// <summary>
    /// Works on copies of this point and the argument, so neither is changed.
    /// </summary>
    public Point3D AbsMaximumSize(Point3D other)
    {
        if (other == null)
            return this;
        // Takes the largest magnitude on each axis, so (-3,1,2) with (2,-4,0) gives (3,4,2). A
        // null argument returns this point itself, not a copy.
        return DeepCopy().Abs().MaximumSize(other.DeepCopy().Abs());
    }

    public bool IsSmallerThan(Point3D other)
    {
        // True if any single coordinate is smaller, not all of them; for example (1,5,5) against
        // (2,0,0) is true.
        return X < other.X || Y < other.Y || Z < other.Z;
    }

    public Point3D MinimumSize(double x, double y, double z)
    {
        X = Math.Min(X, x);
        Y = Math.Min(Y, y);
        Z = Math.Min(Z, z);
        return this;
    }

    public Point3D MinimumSize(Point3D other)
    {
        if (other == null)
            return this;
        X = Math.Min(X, other.X);
        Y = Math.Min(Y, other.Y);
        Z = Math.Min(Z, other.Z);
        return this;
    }

    /// <summary>
    /// Each coordinate is tested on its own, so (1e-9, 2, -1e-9) with tolerance 1e-6 becomes (0, 2,
    /// 0).
    /// </summary>
    public Point3D SmallValuesToZero(double tolerance)
    {
        if (Math.Abs(X) < tolerance) X = 0;
        if (Math.Abs(Y) < tolerance) Y = 0;
        if (Math.Abs(Z) < tolerance) Z = 0;
        return this;
    }

    public new Point3D Round(int decimals)
    {
        X = Math.Round(X, decimals);
        Y = Math.Round(Y, decimals);
        Z = Math.Round(Z, decimals);
        return this;
    }

    public Point3D RoundToDecisive(int decisiveNumbers = 3)
    {
        X = X.RoundToDecisive(decisiveNumbers);
        Y = Y.RoundToDecisive(decisiveNumbers);
        Z = Z.RoundToDecisive(decisiveNumbers);
        return this;
    }
    #region Basic Operations

    public Point3D Add(Point3D pointToAdd)
    {
        X += pointToAdd.X;
        Y += pointToAdd.Y;
        Z += pointToAdd.Z;
        return this;
    }

    public Point3D Add(double x, double y, double z)
    {
        X += x;
        Y += y;
        Z += z;
        return this;
    }

    public Point3D Subtract(Point3D pointToSubtract)
    {
        if (pointToSubtract == null)
            return this;
        X -= pointToSubtract.X;
        Y -= pointToSubtract.Y;
        Z -= pointToSubtract.Z;
        return this;
    }

    public Point3D Subtract(double x, double y, double z)
    {
        X -= x;
        Y -= y;
        Z -= z;
        return this;
    }

    public double LengthToPoint(Point3D otherPoint)
    {
        // Unlike DistanceToPoint, a null point gives 0 here instead of throwing.
        if (otherPoint == null)
            return 0;
        return new Point3D(this, otherPoint).GetLength();
    }

    public double DistanceFromPointToLine(Point3D otherLinePoint, Point3D point)
    {
        // This point and otherLinePoint define the line. The length of the cross product of (this
        // - point) with the line direction, divided by the line length, is the perpendicular
        // distance. For example, the line from (0,0,0) to (2,0,0) and the point (1,3,0) give 6 / 2
        // = 3.
        var distance3d = new Point3D(this, otherLinePoint);
        var A = distance3d.GetLength();
        return new Point3D(point, this).CrossProduct(distance3d).GetLength() / A;
    }

    public Point3D GetCenterPoint(Point3D otherPoint)
    {
        return otherPoint != null ? DeepCopy().Add(otherPoint).Scale(0.5) : null;
    }

    public Point2D TransformGlobalToLocal(Quaternion quaternion, Point3D placement)
    {
        // Reverses the local-to-global step: remove placement, rotate by the inverse, then drop Z.
        // The quaternion is copied because Inverse changes its receiver. The copy also passes
        // through the normalizing constructor, so its conjugate is a true inverse.
        var newPoint = DeepCopy();
        var inverseQuaternion = quaternion.DeepCopy().Inverse();
        newPoint.Subtract(placement);
        newPoint.TransformPoint(inverseQuaternion);
        return new Point2D(newPoint.X, newPoint.Y);
    }

    public Point3D TransformPoint(Quaternion quaternion)
    {
        // RotatedPoint3D returns a new point, and its coordinates are copied back so that this
        // instance changes.
        var newPoint = quaternion.RotatedPoint3D(this);
        X = newPoint.X;
        Y = newPoint.Y;
        Z = newPoint.Z;
        return this;
    }

    public Point2D TransformToPoint2D(Quaternion quaternion)
    {
        // Applies the same inverse rotation as TransformGlobalToLocal without subtracting a
        // placement. It works on a copy, so this point is unchanged.
        var inverseQuaternion = quaternion.DeepCopy().Inverse();
        var newPoint = DeepCopy().TransformPoint(inverseQuaternion);
        return new Point2D(newPoint.X, newPoint.Y);
    }

    #endregion

    #region IsZeroVector

    public override bool IsZero()
    {
        return IsZero(6);
    }

    #endregion

    public new Point3D Abs()
    {
        X = Math.Abs(X);
        Y = Math.Abs(Y);
        Z = Math.Abs(Z);
        return this;
    }

    public new Point3D ConvertToUnitVector()
    {
        var length = GetLength();
        // The 3D cut-off for a near-zero length is 10^-6, much coarser than the 10^-12 used in
        // Point2D.
        if (Math.Abs(length) < Math.Pow(10, -6)) return this;
        X /= length;
        Y /= length;
        Z /= length;
        return this;
    }

    #region Multiplication

    public override bool IsZero(int decimals)
    {
        return Math.Abs(X) < Math.Pow(10, -decimals) &&
               Math.Abs(Y) < Math.Pow(10, -decimals) &&
               Math.Abs(Z) < Math.Pow(10, -decimals);
    }

    public Point3D Scale(double scalingFactor)
    {
        X *= scalingFactor;
        Y *= scalingFactor;
        Z *= scalingFactor;
        return this;
    }

    /// <summary>
    /// Multiplies coordinate by coordinate, so (1,2,3) by (2,0,-1) gives (2,0,-3).
    /// </summary>
    public Point3D ScaleByPoint(Point3D other)
    {
        X *= other.X;
        Y *= other.Y;
        Z *= other.Z;
        return this;
    }

    public bool IsPerpendicular(Point3D otherVector, int decimalTolerance = 6)
    {
        //returns true in case of dot product being equal to zero.
        if (otherVector == null) return false;
        // A zero vector has a zero dot product with anything, so it passes. The bound is absolute
        // and does not scale with vector length.
        return Math.Abs(DotProduct(otherVector)) < Math.Pow(10, -decimalTolerance);
    }

    #endregion

    public bool IsParallel(Point3D otherVector, int decimalTolerance = 6)
    {
        return IsParallel(otherVector, Math.Pow(10, -decimalTolerance));
    }

    public bool IsParallel(Point3D otherVector, double tolerance)
    {
        if (otherVector == null) return false;
        // Compares |a·b| with |a||b|, which are equal only for parallel or opposite vectors; for
        // example (2,0,0) and (-3,0,0) give 6 - 6 = 0. The tolerance is absolute, so long vectors
        // must be more closely aligned. A zero vector gives 0 - 0 and passes.
        return Math.Abs(Math.Abs(DotProduct(otherVector)) - GetLength() * otherVector.GetLength()) < tolerance;
    }

    public double DotProduct(Point3D other)
    {
        return X * other.X + Y * other.Y + Z * other.Z;
    }

    public double GetLength()
    {
        return Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2) + Math.Pow(Z, 2));
    }

    // = -[VECTOR]x[POINT]
    public Point3D CrossProduct(Point3D other)
    {
        // Computes into locals before writing so that later components still use the old X and Y;
        // for example (1,0,0) × (0,1,0) becomes (0,0,1). This point is replaced by the result.
        var x = Y * other.Z - Z * other.Y;
        var y = Z * other.X - X * other.Z;
        var z = X * other.Y - Y * other.X;
        X = x;
        Y = y;
        Z = z;
        return this;
    }

    public double AreaTriangle(Point3D otherVector)
    {
        if (otherVector == null) return 0;
        // Half the cross product length is the area of the triangle spanned by the two vectors.
        // Working on a copy leaves this vector intact.
        return 0.5 * new Point3D(this).CrossProduct(otherVector).GetLength();
    }

    public Point3D PercentDifference(Point3D other)
    {
        var abs = DeepCopy().Abs();
        // Gives the difference on each axis as a percentage of this point's magnitude on that
        // axis, with the divisor floored at 1e-5 so it is never zero. For example, this (10,0,5)
        // and other (11,0,5) give (10,0,0).
        var x = Math.Abs(other.X - X) / Math.Max(abs.X, 1e-5) * 100.0;
        var y = Math.Abs(other.Y - Y) / Math.Max(abs.Y, 1e-5) * 100.0;
        var z = Math.Abs(other.Z - Z) / Math.Max(abs.Z, 1e-5) * 100.0;
        return new Point3D(x, y, z);
    }

    public Point3D PercentDifference(Point3D other, double tolerance)
    {
        var abs = DeepCopy().Abs();
        var x = Math.Abs(other.X - X);
        var y = Math.Abs(other.Y - Y);
        var z = Math.Abs(other.Z - Z);

        // Differences below tolerance are zeroed before dividing, and the same tolerance floors
        // the divisor. A tiny gap on a near-zero axis therefore gives 0 rather than a huge
        // percentage.
        if (x < tolerance)
            x = 0;
        if (y < tolerance)
            y = 0;
        if (z < tolerance)
            z = 0;

        x = x / Math.Max(abs.X, tolerance) * 100.0;
        y = y / Math.Max(abs.Y, tolerance) * 100.0;
        z = z / Math.Max(abs.Z, tolerance) * 100.0;
        return new Point3D(x, y, z);
    }

    #region GetMax/MinimumValues

    public double MaximumDirectionValue()
    {
        //first get the maximum value between X and Y and from the result, get Maximum value with Z
        return Math.Max(X, Math.Max(Y, Z));
    }

    public double MaximumAbsoluteDirectionValue()
    {
        return Math.Max(Math.Abs(X), Math.Max(Math.Abs(Y), Math.Abs(Z)));
    }

    public double MinimumDirectionValue()
    {
        //first get the minimum value between X and Y and from the result, get Minimum value with Z
        return Math.Min(X, Math.Min(Y, Z));
    }

    public double MinimumAbsoluteDirectionValue()
    {
        return Math.Min(Math.Abs(X), Math.Min(Math.Abs(Y), Math.Abs(Z)));
    }

    #endregion

    #region Cloning Functions

    public Point3D DeepCopy()
    {
        return new Point3D(X, Y, Z);
    }

    #endregion

    public IEnumerable<Point3D> OrderPointsByThisDirection(IEnumerable<Point3D> points)
    {
        // Sorts ascending by projection onto this vector, so points further along it come last.
        // ToList fixes the order when the method is called.
        return points.OrderBy(x => x.DotProduct(this)).ToList();
    }

    public IEnumerable<Point3D> Scale(IEnumerable<double> scalars)
    {
        // The LINQ query runs lazily, so each enumeration makes fresh scaled copies and this point
        // is never scaled. For example (1,2,0) with {2, -1} gives (2,4,0) and (-1,-2,0).
        return scalars.Select(x => DeepCopy().Scale(x));
    }

    //Return Angle in Radians. Note: Math.PI = 180 degrees
    public double AngleBetweenVectors(Point3D vector)
    {
        // Result is in [0, pi]. A zero-length vector gives NaN; the ratio is clamped so rounding
        // cannot push it just past ±1.
        return Math.Acos(Math.Clamp(this.DotProduct(vector) / (this.GetLength() * vector.GetLength()), -1.0, 1.0));
    }

    #region Overrided

    public Point3D ShallowCopy()
    {
        return (Point3D)MemberwiseClone();
    }

    #region Equals

    public bool Equals(Point3D other)
    {
        return Equals(other, 6);
    }

    public bool Equals(Point3D other, int decimalTolerance)
    {
        if (other == null) return false;
        return Equals(other, Math.Pow(10, -decimalTolerance));
    }

    public bool Equals(Point3D other, double tolerance)
    {
        if (other == null) return false;
        return Math.Abs(other.X - X) < tolerance &&
               Math.Abs(other.Y - Y) < tolerance &&
               Math.Abs(other.Z - Z) < tolerance;
    }

    #endregion

    public new Point3D SwitchSign()
    {
        X = -X;
        Y = -Y;
        Z = -Z;
        return this;
    }

    #endregion

    #region StringOverRides

    public override string GetStringMessage()
    {
        return $"{X.Round(12)} ; {Y.Round(12)} ; {Z.Round(12)}";
    }

    public override string ToString()
    {
        return $"new {nameof(Point3D)}({X}, {Y}, {Z})";
    }

    #endregion

    public override Point3D Rotate(Quaternion quaternion)
    {
        // Unlike the Point2D version, this changes the instance in place and returns it.
        var other = quaternion.RotatedPoint3D(this);
        X = other.X;
        Y = other.Y;
        Z = other.Z;
        return this;
    }

    public List<double> GetListValues()
    {
        return new List<double> { X, Y, Z };
    }

    /// <summary>
    /// Exactly one of the three coordinates must exceed 10^-decimalTolerance while the other two
    /// are below it, so (0,0,-4) is true and (1,1,0) is false.
    /// </summary>
    public override bool IsOneDirection(int decimalTolerance = 6)
    {
        //returns true if direction does have only one value and other values are zero
        if (Math.Abs(X) < Math.Pow(10, -decimalTolerance) &&
            Math.Abs(Z) < Math.Pow(10, -decimalTolerance) &&
            Math.Abs(Y) > Math.Pow(10, -decimalTolerance))
            return true;
        if (Math.Abs(Y) < Math.Pow(10, -decimalTolerance) &&
            Math.Abs(X) < Math.Pow(10, -decimalTolerance) &&
            Math.Abs(Z) > Math.Pow(10, -decimalTolerance))
            return true;
        if (Math.Abs(Z) < Math.Pow(10, -decimalTolerance) &&
            Math.Abs(Y) < Math.Pow(10, -decimalTolerance) &&
            Math.Abs(X) > Math.Pow(10, -decimalTolerance))
            return true;
        return false;
    }

    public double DistanceToPlane(Plane plane)
    {
        // Projects the offset from the plane's point onto the normal and divides by the normal's
        // length, so the normal need not be a unit vector. For example, the point (0,0,5) with a
        // plane through the origin and normal (0,0,2) gives 10 / 2 = 5.
        return Math.Abs(
            this.DeepCopy().Subtract(plane.Point).DotProduct(plane.NormalVector3D) / plane.NormalVector3D.GetLength());
    }

    public double DistanceToPoint(Point3D point)
    {
        if (point != null)
            return new Point3D(this, point).GetLength();
        IoC.Logger.Error("Point to check distance to cannot be null");
        throw new Exception("Point to check distance to cannot be null");
    }
}
