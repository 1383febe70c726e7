/*
 * Computes volumes under a plane over 2D regions bounded by line segments, arcs and circles, and
 * the X/Y centroids of those volumes, all in closed form. The plane is written as x1*X + x2*Y +
 * x3*Z + x4 = 0, so the height is -(x1*X + x2*Y + x4)/x3. Arc and circle results are built from
 * sector terms in coordinates relative to the centre, plus the two radial segments that close the
 * region. The centroid methods take an already computed volume and divide moments by it.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using System;

namespace Common.Math.Volume {
	public class Volume {
		public static double VolumeByPlaneAndLineSegment(Plane plane, LineSegment2D lineSegment) {
			var normalVector3D = plane.NormalVector3D;
			var point = plane.Point;

			var x1 = normalVector3D.X;
			var x2 = normalVector3D.Y;
			var x3 = normalVector3D.Z;
			// x4 is minus the dot product of the normal with the plane point, which puts that
			// point on the plane.
			var x4 = -point.X * x1 - point.Y * x2 - point.Z * x3;

			var point2D1 = lineSegment.Point1;
			var point2D2 = lineSegment.Point2;
			// Slope b and intercept c describe the line Y = b*X + c through both points.
			var b = (point2D2.Y - point2D1.Y) / (point2D2.X - point2D1.X);
			var c = point2D1.Y - b * point2D1.X;

			var x = point2D1.X;
			var y = point2D2.X;

			// Segments whose X coordinates are equal to six decimals add no area and return 0.
			if(x.Round(6).Equals(y.Round(6))) {
				return 0;
			}

			// This is the integral, from Point2.X to Point1.X, of the plane height integrated from
			// Y = 0 up to the line. Example: for the flat plane z = h it reduces to h*(x - y)*(c +
			// b*(x + y)/2), the trapezoid area times h.
			return -1 / (6 * x3) * (x - y) * (3 * c * ((x + y) * (b * x2 + x1) + 2 * x4) + b * ((System.Math.Pow(x, 2) + x * y + System.Math.Pow(y, 2)) * (b * x2 + 2 * x1) + 3 * x4 * (x + y)) + 3 * System.Math.Pow(c, 2) * x2);
		}

		public static double VolumeByPlaneAndArc(Plane plane, Arc2D arc2D) {
			// The plane is re-anchored so that its height at the local origin equals the original
			// plane's height at the arc centre, which lets the sector terms use coordinates
			// relative to the centre.
			var plane2 = Plane.NewPlane().PointOnPlane(0, 0, plane.GetZ(arc2D.Center.X, arc2D.Center.Y)).NormalVector(plane.NormalVector3D);

			var normalVector3D = plane2.NormalVector3D;
			var point = plane2.Point;
			var x1 = normalVector3D.X;
			var x2 = normalVector3D.Y;
			var x3 = normalVector3D.Z;
			var x4 = -point.X * x1 - point.Y * x2 - point.Z * x3;
			var startAngle = arc2D.StartAngle;
			var endAngle = arc2D.EndAngle;
			var radius = arc2D.Radius;

			var planeSegmentStart = VolumeByPlaneAndLineSegment(plane, LineSegment2D.NewLineSegment().Point1(arc2D.GetStartPoint2D()).Point2(arc2D.Center));
			var planeSegmentEnd = VolumeByPlaneAndLineSegment(plane, LineSegment2D.NewLineSegment().Point1(arc2D.Center).Point2(arc2D.GetEndPoint2D()));

			// The two radial segments use the original plane in absolute coordinates. The sector
			// term is the difference of the angle antiderivative between the end angle and the
			// start angle.
			return planeSegmentStart + planeSegmentEnd + ArcVolume(radius, x4, x1, x2, x3, endAngle) - ArcVolume(radius, x4, x1, x2, x3, startAngle);
		}

		private static double ArcVolume(Plane plane, Arc2D arc2D) {
			var plane2 = Plane.NewPlane().PointOnPlane(0, 0, plane.GetZ(arc2D.Center.X, arc2D.Center.Y)).NormalVector(plane.NormalVector3D);

			var normalVector3D = plane2.NormalVector3D;
			var point = plane2.Point;
			var x1 = normalVector3D.X;
			var x2 = normalVector3D.Y;
			var x3 = normalVector3D.Z;
			var x4 = -point.X * x1 - point.Y * x2 - point.Z * x3;
			var startAngle = arc2D.StartAngle;
			var endAngle = arc2D.EndAngle;
			var radius = arc2D.Radius;

			return ArcVolume(radius, x4, x1, x2, x3, endAngle) - ArcVolume(radius, x4, x1, x2, x3, startAngle);
		}		

		public static double VolumeByPlaneAndCircle(Plane plane, Circle2D circle2D) {
			var plane2 = Plane.NewPlane().PointOnPlane(0, 0, plane.GetZ(circle2D.Center.X, circle2D.Center.Y)).NormalVector(plane.NormalVector3D);

			var normalVector3D = plane2.NormalVector3D;
			var point = plane2.Point;
			var x1 = normalVector3D.X;
			var x2 = normalVector3D.Y;
			var x3 = normalVector3D.Z;
			var x4 = -point.X * x1 - point.Y * x2 - point.Z * x3;
			var radius = circle2D.Radius;

			// Over 0 to 2π the sine and cosine terms cancel, leaving π*r² times the plane height
			// at the centre.
			return ArcVolume(radius, x4, x1, x2, x3, 2 * System.Math.PI) - ArcVolume(radius, x4, x1, x2, x3, 0);
		}

		/// <summary>
		/// Antiderivative in angle of the height integrated over a sector of radius r about the
		/// origin, with k as the plane constant and k1..k3 as the normal.
		/// </summary>
		private static double ArcVolume(double r, double k, double k1, double k2, double k3, double angle) {
			return -1 / (3 * k3) * System.Math.Pow(r, 3) * (System.Math.Sin(angle) * k1 - System.Math.Cos(angle) * k2) - 1 / (2 * k3) * System.Math.Pow(r, 2) * k * angle;
		}

		public static Point2D CenterOfVolumeByPlaneAndLineSegment(Plane plane, LineSegment2D lineSegment, double volume) {
			var normalVector3D = plane.NormalVector3D;
			var point = plane.Point;
			var x1 = normalVector3D.X;
			var x2 = normalVector3D.Y;
			var x3 = normalVector3D.Z;
			var x4 = -point.X * x1 - point.Y * x2 - point.Z * x3;

			var point2D1 = lineSegment.Point1;
			var point2D2 = lineSegment.Point2;
			var x = point2D1.X;
			var y = point2D2.X;

			if(x.Round(6).Equals(y.Round(6))) {
				return new Point2D();
			}

			var b = (point2D2.Y - point2D1.Y) / (point2D2.X - point2D1.X);
			var c = point2D1.Y - b * point2D1.X;
			// num1 and num2 are the X and Y first moments of the same region, divided by volume.
			// Passing a volume of 1 therefore yields raw moments.
			var num1 = -1 / (24 * x3) * (8 * (System.Math.Pow(x, 3) - System.Math.Pow(y, 3)) * (b * (c * x2 + x4) + c * x1) + 3 * b * (System.Math.Pow(x, 4) - System.Math.Pow(y, 4)) * (b * x2 + 2 * x1) + 6 * c * (System.Math.Pow(x, 2) - System.Math.Pow(y, 2)) * (c * x2 + 2 * x4)) / volume;
			var num2 = -1 / (24 * x3) * (System.Math.Pow(b, 2) * ((System.Math.Pow(x, 4) - System.Math.Pow(y, 4)) * (2 * b * x2 + 3 * x1) + 4 * x4 * (System.Math.Pow(x, 3) - System.Math.Pow(y, 3))) + 6 * System.Math.Pow(c, 2) * (x - y) * ((x + y) * (2 * b * x2 + x1) + 2 * x4) + 4 * b * c * (2 * (System.Math.Pow(x, 3) - System.Math.Pow(y, 3)) * (b * x2 + x1) + 3 * x4 * (System.Math.Pow(x, 2) - System.Math.Pow(y, 2))) + 8 * System.Math.Pow(c, 3) * x2 * (x - y)) / volume;
			return new Point2D(num1, num2);
		}

		public static Point2D CenterOfVolumeByPlaneAndArc(Plane plane, Arc2D arc2D, double volume, int direction) {
			var plane2 = Plane.NewPlane().PointOnPlane(0, 0, plane.GetZ(arc2D.Center.X, arc2D.Center.Y)).NormalVector(plane.NormalVector3D);

			var normalVector3D = plane2.NormalVector3D;
			var point = plane2.Point;
			var x1 = normalVector3D.X;
			var x2 = normalVector3D.Y;
			var x3 = normalVector3D.Z;
			var x4 = -point.X * x1 - point.Y * x2 - point.Z * x3;
			var startAngle = arc2D.StartAngle;
			var endAngle = arc2D.EndAngle;
			var radius = arc2D.Radius;

			// Volume 1 makes these segment results raw moments, so they can be summed before the
			// single division at the end.
			var planeSegmentStart = CenterOfVolumeByPlaneAndLineSegment(plane, LineSegment2D.NewLineSegment().Point1(arc2D.GetStartPoint2D()).Point2(arc2D.Center), 1);
			var planeSegmentEnd = CenterOfVolumeByPlaneAndLineSegment(plane, LineSegment2D.NewLineSegment().Point1(arc2D.Center).Point2(arc2D.GetEndPoint2D()), 1);

			var arcVolume = ArcVolume(plane, arc2D);
			var arcCenter = new Point2D(ArcCenterX(radius, x4, x1, x2, x3, endAngle) - ArcCenterX(radius, x4, x1, x2, x3, startAngle), ArcCenterY(radius, x4, x1, x2, x3, endAngle) - ArcCenterY(radius, x4, x1, x2, x3, startAngle));
			// The local sector moment is divided by the sector volume to get a local centroid.
			// Adding the arc centre moves it to absolute coordinates, and multiplying by the
			// volume turns it back into a moment.
			var arcCenterX = arcCenter.Scale(1 / arcVolume).Add(arc2D.Center).Scale(arcVolume);

			// direction sets the sign of the summed moments before they are divided by the
			// caller's volume.
			return planeSegmentStart.Add(planeSegmentEnd).Add(arcCenterX).Scale(direction / volume);
		}

		public static Point2D CenterOfVolumeByPlaneAndCircle(Plane plane, Circle2D circle2D, double volume) {
			// A full circle is treated as an arc from 0 to 2π with positive direction.
			var arc2D = new Arc2D(circle2D.Center, circle2D.Radius, 0, 2 * System.Math.PI);

			return CenterOfVolumeByPlaneAndArc(plane, arc2D, volume, 1);
		}

		/// <summary>
		/// Antiderivatives in angle of the X and Y moments of the sector about its centre, paired
		/// with ArcVolume.
		/// </summary>
		private static double ArcCenterX(double r, double k, double k1, double k2, double k3, double angle) {
			return (System.Math.Pow(r, 4) * (-0.125 * angle * k1 - 0.0625 * System.Math.Sin(2 * angle) * k1 + 0.0625 * System.Math.Cos(2 * angle) * k2) - 0.3333333333333333 * System.Math.Pow(r, 3) * System.Math.Sin(angle) * k) / k3;
		}

		private static double ArcCenterY(double r, double k, double k1, double k2, double k3, double angle) {
			return (System.Math.Pow(r, 4) * (0.0625 * System.Math.Cos(2 * angle) * k1 - 0.125 * angle * k2 + 0.0625 * System.Math.Sin(2 * angle) * k2) + 0.3333333333333333 * System.Math.Pow(r, 3) * System.Math.Cos(angle) * k) / k3;
		}
	}
}
