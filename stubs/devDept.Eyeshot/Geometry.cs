// Stand-in for devDept Eyeshot (devDept.Geometry): the CAD viewport library is served by no registry
// here. Only the members the 3D view (007) calls; the geometry computes for real.
using System;

namespace devDept.Geometry
{
    /// <summary>
    /// Points, vectors, planes and affine maps do real arithmetic. A Transformation holds a 3×4
    /// matrix that TransformBy applies to a point in place. A Plane's normal is the cross product
    /// of its two axes: XY gives Z, ZX gives Y and YZ gives X. The static members build a new
    /// object on each read, so translating one plane leaves the next read unchanged. Rotation makes
    /// its centre map onto itself by setting the translation to the centre minus the rotated
    /// centre.
    /// </summary>
    public class Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public class Segment2D
    {
        public Segment2D(Point2D p0, Point2D p1)
        {
            P0 = p0;
            P1 = p1;
        }

        internal Point2D P0 { get; }
        internal Point2D P1 { get; }
    }

    public class Point3D
    {
        public Point3D()
        {
        }

        public Point3D(double x, double y) : this(x, y, 0)
        {
        }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Point3D Origin => new Point3D();

        public void TransformBy(Transformation transformation)
        {
            var (x, y, z) = transformation.Apply(X, Y, Z);
            X = x;
            Y = y;
            Z = z;
        }

        internal Point3D Clone() => new Point3D(X, Y, Z);
    }

    public class Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        /// <summary>Angle of the projection on the XY plane from the X axis, in radians.</summary>
        public double AngleInXY => Math.Atan2(Y, X);

        /// <summary>Angle between the vector and the XY plane, in radians.</summary>
        public double AngleFromXY => Math.Atan2(Z, Math.Sqrt(X * X + Y * Y));

        internal double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public void Negate()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        public static Vector3D operator *(Vector3D v, double d) => new Vector3D(v.X * d, v.Y * d, v.Z * d);
    }

    public class Plane
    {
        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = origin;
            AxisX = xAxis;
            AxisY = yAxis;
            AxisZ = Vector3D.Cross(xAxis, yAxis);
        }

        internal Point3D Origin { get; }
        public Vector3D AxisX { get; }
        public Vector3D AxisY { get; }
        public Vector3D AxisZ { get; }

        public static Plane XY => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY);
        public static Plane ZX => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisX);
        public static Plane YZ => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);

        public void Translate(double dx, double dy, double dz)
        {
            Origin.X += dx;
            Origin.Y += dy;
            Origin.Z += dz;
        }

        /// <summary>The 3D point of plane coordinates (u, v).</summary>
        internal Point3D PointAt(double u, double v) =>
            new Point3D(Origin.X + AxisX.X * u + AxisY.X * v, Origin.Y + AxisX.Y * u + AxisY.Y * v,
                Origin.Z + AxisX.Z * u + AxisY.Z * v);
    }

    /// <summary>An affine map: a 3×3 linear part and a translation.</summary>
    public class Transformation
    {
        private readonly double[,] m = new double[3, 4];

        internal Transformation()
        {
            m[0, 0] = m[1, 1] = m[2, 2] = 1;
        }

        /// <summary>Maps the unit axes onto the given axes and the origin onto the given origin.</summary>
        public Transformation(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis)
        {
            Set(0, xAxis.X, yAxis.X, zAxis.X, origin.X);
            Set(1, xAxis.Y, yAxis.Y, zAxis.Y, origin.Y);
            Set(2, xAxis.Z, yAxis.Z, zAxis.Z, origin.Z);
        }

        internal static Transformation Translation(double dx, double dy, double dz)
        {
            var t = new Transformation();
            t.m[0, 3] = dx;
            t.m[1, 3] = dy;
            t.m[2, 3] = dz;
            return t;
        }

        /// <summary>Rotation by angle (radians) about the axis through center (Rodrigues).</summary>
        internal static Transformation Rotation(double angle, Vector3D axis, Point3D center)
        {
            var l = axis.Length;
            double x = axis.X / l, y = axis.Y / l, z = axis.Z / l, c = Math.Cos(angle), s = Math.Sin(angle), k = 1 - c;
            var t = new Transformation();
            t.Set(0, c + x * x * k, x * y * k - z * s, x * z * k + y * s, 0);
            t.Set(1, y * x * k + z * s, c + y * y * k, y * z * k - x * s, 0);
            t.Set(2, z * x * k - y * s, z * y * k + x * s, c + z * z * k, 0);
            var (cx, cy, cz) = t.Apply(center.X, center.Y, center.Z);
            t.m[0, 3] = center.X - cx;
            t.m[1, 3] = center.Y - cy;
            t.m[2, 3] = center.Z - cz;
            return t;
        }

        private void Set(int row, double a, double b, double c, double d)
        {
            m[row, 0] = a;
            m[row, 1] = b;
            m[row, 2] = c;
            m[row, 3] = d;
        }

        internal (double X, double Y, double Z) Apply(double x, double y, double z) =>
            (m[0, 0] * x + m[0, 1] * y + m[0, 2] * z + m[0, 3],
             m[1, 0] * x + m[1, 1] * y + m[1, 2] * z + m[1, 3],
             m[2, 0] * x + m[2, 1] * y + m[2, 2] * z + m[2, 3]);
    }
}
