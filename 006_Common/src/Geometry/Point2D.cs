/*
 * Represents a mutable 2D vector or point. Its arithmetic methods change the instance in place and
 * return it, so calls chain, and a caller must call DeepCopy first to keep the original.
 * Comparisons take either an absolute tolerance or a decimal count turned into 10^-decimals, and
 * they test strictly below that bound. Point3D derives from it and adds Z. The quaternion methods
 * lift the point to 3D with Z = 0 to move between local and global frames, and Json.NET writes X
 * and Y in that order.
 */
using System;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry.Common;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Newtonsoft.Json;

namespace Common.Geometry;

using Math = System.Math;

public class Point2D :
    ICloneable<Point2D>,
    IFloatingEquatable<Point2D>,
    IEquatable<Point2D>,
    IStringConverter,
    IAddSubtractPoint<Point2D, Point2D>,
    IGlobalTransformation<Point3D>,
    IDistance<Point2D>,
    IObjectRotation<Point3D>
{
    public Point2D()
    {
    }

    public Point2D(double x, double y)
    {
        X = x;
        Y = y;
    }

    public Point2D(Point2D objectToClone)
    {
        X = objectToClone.X;
        Y = objectToClone.Y;
    }

    /// <summary>
    /// Builds the vector from the first point to the second; for example (1,2) to (4,6) gives
    /// (3,4). DistanceToPoint takes the length of this vector.
    /// </summary>
    public Point2D(Point2D firstPoint2D, Point2D secondPoint2D)
    {
        X = secondPoint2D.X - firstPoint2D.X;
        Y = secondPoint2D.Y - firstPoint2D.Y;
    }

    [JsonProperty(Order = 1)]
    public double X { get; protected set; }

    [JsonProperty(Order = 2)]
    public double Y { get; protected set; }

    /// <summary>
    /// Raises each coordinate to the given value where that value is larger; for example (1,5) with
    /// (3,2) becomes (3,5).
    /// </summary>
    public Point2D MaximumSize(double x, double y)
    {
        X = Math.Max(X, x);
        Y = Math.Max(Y, y);
        return this;
    }

    public Point2D MaximumSize(Point2D other)
    {
        if (other == null)
            return this;
        X = Math.Max(X, other.X);
        Y = Math.Max(Y, other.Y);
        return this;
    }

    public Point2D MinimumSize(double x, double y)
    {
        X = Math.Min(X, x);
        Y = Math.Min(Y, y);
        return this;
    }

    public Point2D MinimumSize(Point2D other)
    {
        if (other == null)
            return this;
        X = Math.Min(X, other.X);
        Y = Math.Min(Y, other.Y);
        return this;
    }

    /// <summary>
    /// Places this local point at Z = 0, rotates it, then shifts it by placement. The rotation must
    /// come first so that placement stays in global coordinates.
    /// </summary>
    public Point3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
    {
        return new Point3D(X, Y).TransformPoint(quaternion).Add(placement);
    }

    public Point2D GetCenterPoint(Point2D otherPoint)
    {
        // Works on a copy, so this point is unchanged. A null argument gives null, not this.
        return otherPoint != null ? DeepCopy().Add(otherPoint).Scale(0.5) : null;
    }

    #region Basic Operation

    public virtual Point2D Scale(double scalingFactor)
    {
        X *= scalingFactor;
        Y *= scalingFactor;
        return this;
    }

    public Point2D Add(double x, double y)
    {
        X += x;
        Y += y;
        return this;
    }

    public Point2D Add(Point2D offset)
    {
        if (offset == null)
            return this;
        X += offset.X;
        Y += offset.Y;
        return this;
    }

    public Point2D Subtract(double x, double y)
    {
        X -= x;
        Y -= y;
        return this;
    }

    public Point2D Subtract(Point2D offset)
    {
        if (offset == null)
            return this;
        X -= offset.X;
        Y -= offset.Y;
        return this;
    }

    //Dot Product
    public double DotProduct(double x, double y)
    {
        return X * x + Y * y;
    }

    //Dot Product
    public double DotProduct(Point2D otherPoint)
    {
        return X * otherPoint.X + Y * otherPoint.Y;
    }

    #endregion

    //x1y2-y1x2
    public double Determinant(Point2D otherPoint)
    {
        // Gives the z part of the 2D cross product. It is positive when otherPoint lies
        // counterclockwise of this vector, so (1,0) with (0,1) gives 1, and it is zero for
        // parallel vectors.
        return X * otherPoint.Y - Y * otherPoint.X;
    }

    public Point2D ConvertToUnitVector()
    {
        var length = GetLength();
        // A vector shorter than 10^-12 is returned unchanged, which avoids dividing by a near-zero
        // length.
        if (Math.Abs(length) < Math.Pow(10, -12)) return this;
        X /= length;
        Y /= length;
        return this;
    }

    public Point2D MirrorX()
    {
        X *= -1;
        return this;
    }

    public Point2D MirrorY()
    {
        Y *= -1;
        return this;
    }

    public Point2D GetPerpendicularClockwise()
    {
        // Maps (x, y) to (y, -x), so (1,0) becomes (0,-1). The counterclockwise version below
        // gives (-y, x) instead.
        var x = Y;
        var y = -X;
        X = x;
        Y = y;
        return this;
    }

    public Point2D GetPerpendicularCounterClockwise()
    {
        var x = -Y;
        var y = X;
        X = x;
        Y = y;
        return this;
    }

    public Point2D Round(int decimals)
    {
        X = Math.Round(X, decimals);
        Y = Math.Round(Y, decimals);
        return this;
    }

    //Simple 2D Transformations
    public Point2D Rotate(double angle)
    {
        // The angle is in radians and turns counterclockwise, so (1,0) by π/2 gives about (0,1).
        // Both results go into locals first so that the Y formula still sees the old X.
        var x = X * Math.Cos(angle) - Math.Sin(angle) * Y;
        var y = X * Math.Sin(angle) + Math.Cos(angle) * Y;
        X = x;
        Y = y;
        return this;
    }

    public virtual Point3D Rotate(Quaternion quaternion)
    {
        // Unlike the 2D rotation, this returns a new Point3D with Z = 0 and leaves this point
        // untouched. Point3D overrides it to rotate in place.
        return quaternion.RotatedPoint3D(new Point3D(this));
    }

    public double GetLength()
    {
        return Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2));
    }

    public double GetAngle()
    {
        // Atan2 gives radians in (-π, π], measured from +X; for example (0,-1) gives -π/2.
        return Math.Atan2(Y, X);
    }

    /// <summary>
    /// Holds when exactly one coordinate exceeds 10^-decimalTolerance and the other is below it:
    /// (0,2) is true, while (1,1) and (0,0) are false. A value exactly at the bound passes neither
    /// test.
    /// </summary>
    public virtual bool IsOneDirection(int decimalTolerance = 6)
    {
        //returns true if direction does have only one value and other values are zero
        if (Math.Abs(X) < Math.Pow(10, -decimalTolerance) && Math.Abs(Y) > Math.Pow(10, -decimalTolerance))
            return true;
        if (Math.Abs(Y) < Math.Pow(10, -decimalTolerance) && Math.Abs(X) > Math.Pow(10, -decimalTolerance))
            return true;
        return false;
    }

    /// <summary>
    /// True when this vector points along the given direction: parallel to it and the same way.
    /// </summary>
    public bool IsOneDirection(Point2D point, int decimalTolerance = 6)
    {
        // The parallel test alone also accepts opposite vectors, and the positive dot product
        // removes them. For example (2,0) against (-1,0) is parallel, but the dot product is -2,
        // so the result is false.
        return IsParallel(point, decimalTolerance) && 0 < DotProduct(point);
    }

    /// <summary>
    /// A new unit vector along negative X on each call, so a caller's change cannot alter it.
    /// </summary>
    public static Point2D XNegative => new Point2D(-1, 0);

    public Point2D Abs()
    {
        X = Math.Abs(X);
        Y = Math.Abs(Y);
        return this;
    }

    public Point2D SwapXY()
    {
        var x = Y;
        var y = X;
        X = x;
        Y = y;
        return this;
    }

    #region Cloning Functions

    public virtual Point2D DeepCopy()
    {
        return new Point2D(this);
    }

    public virtual Point2D ShallowCopy()
    {
        // MemberwiseClone keeps the runtime type, so on a Point3D it also copies Z. DeepCopy here
        // instead always builds a plain Point2D.
        return (Point2D)MemberwiseClone();
    }

    #region Equals

    public bool Equals(Point2D other)
    {
        return Equals(other, 6);
    }

    public bool Equals(Point2D other, int decimals)
    {
        return Equals(other, Math.Pow(10, -decimals));
    }

    public bool Equals(Point2D other, double tolerance)
    {
        if (other == null) return false;
        // Both gaps must be strictly below tolerance, so with the default 6 decimals (1, 2) and
        // (1.0000005, 2) are equal. Because the match uses a tolerance, it is not transitive.
        return Math.Abs(other.X - X) < tolerance &&
               Math.Abs(other.Y - Y) < tolerance;
    }

    #endregion

    #region EqualsAny

    public bool EqualsAny(Point2D other)
    {
        return EqualsAny(other, 6);
    }

    public bool EqualsAny(Point2D other, int decimals)
    {
        if (other == null) return false;
        // Only one coordinate needs to agree, so (1,5) and (1,9) match.
        return Math.Abs(other.X - X) < Math.Pow(10, -decimals) ||
               Math.Abs(other.Y - Y) < Math.Pow(10, -decimals);
    }

    #endregion

    #region IsZero

    public virtual bool IsZero()
    {
        return IsZero(6);
    }

    public virtual bool IsZero(int decimals)
    {
        return Math.Abs(X) < Math.Pow(10, -decimals) &&
               Math.Abs(Y) < Math.Pow(10, -decimals);
    }

    #endregion

    #region IsAnyZero

    public bool IsAnyZero()
    {
        return IsAnyZero(6);
    }

    public bool IsAnyZero(int decimals)
    {
        return Math.Abs(X) < Math.Pow(10, -decimals) ||
               Math.Abs(Y) < Math.Pow(10, -decimals);
    }

    #endregion

    public bool IsParallel(Point2D otherVector, int decimalTolerance = 6)
    {
        //returns true in case towards parallel ( vectors )
        return IsParallel(otherVector, Math.Pow(10, -decimalTolerance));
    }

    public bool IsParallel(Point2D otherVector, double tolerance)
    {
        if (otherVector == null) return false;
        // A vector shorter than tolerance never counts as parallel. Otherwise a near-zero
        // determinant decides, so opposite vectors such as (1,2) and (-2,-4) also pass.
        if (GetLength() < tolerance || otherVector.GetLength() < tolerance)
            return false;
        return Math.Abs(Determinant(otherVector)) < tolerance;
    }

    public Point2D SwitchSign()
    {
        X = -X;
        Y = -Y;
        return this;
    }

    #endregion

    public virtual string GetStringMessage()
    {
        return $"{X} ; {Y}";
    }

    public double DistanceToPoint(Point2D point)
    {
        if (point != null)
            return new Point2D(this, point).GetLength();
        // The null case is logged through the shared IoC logger before the exception is thrown.
        IoC.Logger.Error("Point to check distance to cannot be null");
        throw new Exception("Point to check distance to cannot be null");
    }

    public override string ToString()
    {
        // Prints the point as a C# constructor call, while GetStringMessage gives the plain "X ;
        // Y" text.
        return $"new {nameof(Point2D)}({X}, {Y})";
    }
}
