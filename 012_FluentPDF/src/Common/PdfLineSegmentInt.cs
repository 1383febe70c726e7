/*
 * Holds a line segment between two integer points and provides segment geometry on top of
 * PdfPointInt: direction, length, center, parallel tests and a sideways offset. Add, Subtract,
 * Scale and Offset change both endpoints in place and return the same instance so calls can be
 * chained. Callers who need the original segment must take a DeepCopy first. Both constructors
 * copy or convert their inputs, so the segment never shares point objects with its caller.
 */
using System;

namespace FluentPDF.Common
{
    internal sealed class PdfLineSegmentInt
    {
        public PdfPointInt Point1 { get; private set; }
        public PdfPointInt Point2 { get; private set; }

        public PdfLineSegmentInt(PdfPointInt point1, PdfPointInt point2)
        {
            Point1 = point1.DeepCopy();
            Point2 = point2.DeepCopy();
        }

        internal PdfLineSegmentInt(PdfLineSegment lineSegment)
        {
            Point1 = new PdfPointInt(lineSegment.Point1);
            Point2 = new PdfPointInt(lineSegment.Point2);
        }

        public PdfLineSegmentInt DeepCopy()
        {
            return new PdfLineSegmentInt(Point1, Point2);
        }

        /// <summary>
        /// With integer coordinates, any non-negative tolerance demands exactly equal coordinates.
        /// The default of 6 gives a threshold of 1e-6, which only a difference of 0 passes.
        /// </summary>
        public bool Equals(PdfLineSegmentInt other)
        {
            return Equals(other, 6);
        }

        public bool Equals(PdfLineSegmentInt other, int decimalTolerance)
        {
            if (other == null)
            {
                return false;
            }
            if (Point1.Equals(other.Point1, decimalTolerance) && Point2.Equals(other.Point2, decimalTolerance))
            {
                return true;
            }

            // Endpoint order is ignored, so a segment from A to B equals the segment from B to A.
            if (Point1.Equals(other.Point2, decimalTolerance) && Point2.Equals(other.Point1, decimalTolerance))
            {
                return true;
            }

            return false;
        }

        public PdfLineSegmentInt Add(PdfPointInt translation)
        {
            Point1.Add(translation);
            Point2.Add(translation);
            return this;
        }

        public PdfLineSegmentInt Subtract(PdfPointInt translation)
        {
            Point1.Subtract(translation);
            Point2.Subtract(translation);
            return this;
        }

        /// <summary>
        /// Returns Point2 minus Point1 as a new point. The endpoints are not touched.
        /// </summary>
        public PdfPointInt GetVector()
        {
            return new PdfPointInt(Point1, Point2);
        }

        public double GetLength()
        {
            return GetVector().VectorLength();
        }

        public PdfPointInt GetCenter()
        {
            // Takes Point1 plus half of (Point2 - Point1), working on copies. Scale truncates
            // toward zero, so (0,0)-(3,5) gives (1,2), not (1.5,2.5).
            return Point1.DeepCopy().Add(Point2.DeepCopy().Subtract(Point1).Scale(0.5));
        }

        public bool IsParallel(PdfLineSegmentInt otherLine, int decimalTolerance = 6)
        {
            if (otherLine == null)
            {
                return false;
            }

            var vector = new PdfPointInt(Point1, Point2);
            var otherVector = new PdfPointInt(otherLine.Point1, otherLine.Point2);
            return vector.IsParallel(otherVector, decimalTolerance);
        }

        public PdfLineSegmentInt Offset(double offset)
        {
            // GetDirection stretches the vector to a length of about 100, and the
            // counter-clockwise perpendicular then points to the left of the direction. Scaling by
            // offset/100 turns that into a shift of roughly offset units. Example: (0,0)-(1000,0)
            // gives direction (100,0), perpendicular (0,100), and offset 5 gives (0,5), so both
            // endpoints move up by 5.
            var translation = GetDirection().GetPerpendicularCounterClockwise().Scale(offset/100);
            Point1.Add(translation);
            Point2.Add(translation);
            return this;
        }

        public PdfPointInt GetDirection()
        {
            // Integer divisor max(1, length/100). For a segment shorter than 200 the divisor is 1,
            // so the raw vector is returned unscaled.
            return new PdfPointInt(Point1, Point2).ConvertToUnitVector();
        }

        public PdfLineSegmentInt Scale(double scaleValue)
        {
            Point1.Scale(scaleValue);
            Point2.Scale(scaleValue);
            return this;
        }
    }
}
