/*
 * Holds a rotation as a quaternion with scalar part W and vector part X, Y, Z. The point classes
 * call it to rotate points and to change frames. The component constructors divide by the length,
 * so those instances start at unit length, and DeepCopy goes through the same constructor.
 * Conjugate, Inverse and Multiply change this instance in place and return it. The local axis
 * methods and GetRotationMatrix use the same entries.
 */
using System;
using System.Collections.Generic;
using Common.Math;
using Common.FileManagement;

using Common.InversionOfControl;
using Newtonsoft.Json;
using Common.Geometry.Builder.Quaternion;

namespace Common.Geometry;

using Math = System.Math;

public sealed class Quaternion : ICloneable<Quaternion>,
    IFloatingEquatable<Quaternion>,
    IEquatable<Quaternion>
{
    public Quaternion()
    {
    }

    public Quaternion(double w, double x, double y, double z)
    {
        W = w;
        X = x;
        Y = y;
        Z = z;
        ConvertToUnitQuaternion();
    }

    public Quaternion(double w, Point3D point)
    {
        W = w;
        X = point.X;
        Y = point.Y;
        Z = point.Z;
        ConvertToUnitQuaternion();
    }

    public Quaternion(Point3D leftVector, Point3D upVector)
    {
        // Matrix3X3 does the conversion, and its components are copied as given, without the
        // normalizing step that the other constructors run.
        var quaternion = new Matrix3X3(leftVector, upVector).ConvertTransformationMatrixToQuaternion();
        W = quaternion.W;
        X = quaternion.X;
        Y = quaternion.Y;
        Z = quaternion.Z;
    }

    [JsonProperty]
    public double W { get; private set; }

    [JsonProperty]
    public double X { get; private set; }

    [JsonProperty]
    public double Y { get; private set; }

    [JsonProperty]
    public double Z { get; private set; }

    #region Returns local axis

    /// <summary>
    /// The up, left and forward vectors are the second, first and third columns of
    /// GetRotationMatrix, that is, the rotated Y, X and Z axes. For the identity (W = 1) they are
    /// (0,1,0), (1,0,0) and (0,0,1).
    /// </summary>
    public Point3D GetUpVector()
    {
        return new Point3D(2 * (X * Y - W * Z), 1 - 2 * (X * X + Z * Z), 2 * (Y * Z + W * X));
    }

    public Point3D GetLeftVector()
    {
        return new Point3D(1 - 2 * (Y * Y + Z * Z), 2 * (X * Y + W * Z), 2 * (X * Z - W * Y));
    }

    public Point3D GetForwardVector()
    {
        return new Point3D(2 * (X * Z + W * Y), 2 * (Y * Z - W * X), 1 - 2 * (X * X + Y * Y));
    }

    #endregion

    public Matrix3X3 GetRotationMatrix()
    {
        var matrix = new Matrix3X3();
        matrix.Array = new[,]
        {
            { 1 - 2 * (Y * Y + Z * Z), 2 * (X * Y - W * Z), 2 * (X * Z + W * Y) },
            { 2 * (X * Y + W * Z), 1 - 2 * (X * X + Z * Z), 2 * (Y * Z - W * X) },
            { 2 * (X * Z - W * Y), 2 * (Y * Z + W * X), 1 - 2 * (X * X + Y * Y) }
        };
        return matrix;
    }

    /// <summary
    /// Get the length (magnitude) of the quaternion:
    /// length = sqrt(W^2 + X^2 + Y^2 + Z^2).
    /// https://docs.rainmeter.net/tips/csharp-quaternion/
    /// /// </summary>
    public double Length()
    {
        return Math.Sqrt(Math.Pow(W, 2) + Math.Pow(X, 2) + Math.Pow(Y, 2) + Math.Pow(Z, 2));
    }

    public Quaternion Inverse()
    {
        // Conjugating equals inverting only at unit length. The point classes therefore call it on
        // DeepCopy results, which are normalized.
        Conjugate();
        return this;
    }

    /// <summary
    /// Rotate a 3D vector, treating it as a "pure" quaternion by applying:
    /// self * vector * self.conjugate().
    /// https://docs.rainmeter.net/tips/csharp-quaternion/
    /// /// </summary>
    public Point3D RotatedPoint3D(Point3D point)
    {
        // Uses v' = v + 2W(q×v) + 2 q×(q×v), where q is the vector part. For example, W = Z = √½
        // (a 90° turn about Z) turns (1,0,0) into (0,1,0). The input point is copied and left
        // unchanged.
        var val = new Point3D(X, Y, Z);
        var vector1 = point.DeepCopy();
        var xv = val.DeepCopy().CrossProduct(vector1);
        var vxxv = val.DeepCopy().CrossProduct(xv);
        var v1 = xv.Scale(W).Add(vxxv).Scale(2);
        return vector1.Add(v1);
    }

    public double DotProduct(Quaternion other)
    {
        return X * other.X + Y * other.Y + Z * other.Z + W * other.W;
    }

    public double AngleBetweenQuaternion(Quaternion other)
    {
        // For unit quaternions, 2d² - 1 is the cosine of the relative rotation angle. Squaring
        // makes q and -q, which describe the same rotation, give the same answer. For example, the
        // identity against a 90° turn gives d = √½, so acos(0) = π/2. Clamping stops rounding from
        // leaving [-1, 1].
        return Math.Acos(Math.Clamp(2 * Math.Pow(DotProduct(other), 2) - 1, -1.0, 1.0));
    }

    public Quaternion Multiply(Quaternion other)
    {
        // Computes other × this, so the result applies this rotation first and then other. The
        // local named x holds the scalar part and goes to W, while y, z and w go to X, Y and Z.
        // The result is not renormalized.
        var x = other.W * W - other.X * X - other.Y * Y - other.Z * Z;
        var y = other.W * X + other.X * W + other.Y * Z - other.Z * Y;
        var z = other.W * Y - other.X * Z + other.Y * W + other.Z * X;
        var w = other.W * Z + other.X * Y - other.Y * X + other.Z * W;
        W = x;
        X = y;
        Y = z;
        Z = w;
        return this;
    }

    public List<Point3D> GetVectors()
    {
        return new List<Point3D> { GetLeftVector(), GetUpVector(), GetForwardVector() };
    }

    #region Cloning Functions

    public Quaternion DeepCopy()
    {
        // Going through the component constructor renormalizes the copy, while ShallowCopy keeps
        // the fields exactly as they are.
        return new Quaternion(W, X, Y, Z);
    }

    public Quaternion ShallowCopy()
    {
        return (Quaternion)MemberwiseClone();
    }

    #endregion

    public bool Equals(Quaternion other)
    {
        return Equals(other, 6);
    }

    public bool Equals(Quaternion other, int decimalTolerance)
    {
        return Equals(other, Math.Pow(10, -decimalTolerance));
    }

    public bool Equals(Quaternion other, double tolerance)
    {
        if (other == null) return false;
        return Math.Abs(other.W - W) < tolerance &&
               Math.Abs(other.X - X) < tolerance &&
               Math.Abs(other.Y - Y) < tolerance &&
               Math.Abs(other.Z - Z) < tolerance;
    }

    #region Opeartors

    public Quaternion Conjugate()
    {
        X = -X;
        Y = -Y;
        Z = -Z;
        return this;
    }

    #endregion

    public static QuaternionBuilder NewQuaternion()
    {
        return new QuaternionBuilder();
    }

    #region HelperMethods

    private Quaternion ConvertToUnitQuaternion()
    {
        var length = Length();
        // Dividing all four components by the same length keeps the rotation and makes the length
        // 1.
        W /= length;
        X /= length;
        Y /= length;
        Z /= length;
        return this;
    }

    #endregion
}
