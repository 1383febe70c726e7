/*
 * Stores a single path step as a kind tag plus coordinates, radius and start and end angles.
 * MoveTo, LineTo, Circle, Arc and Close each set the tag and the fields that step uses, then
 * return the same object. The corner methods, Rotate and Create switch on that tag, while
 * Translate and Scale change the stored numbers directly. Create writes the step to an iText
 * PdfCanvas after subtracting an offset. Angles are in radians, and rotation is about the
 * coordinate origin rather than about the step's own point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Common.Scaling;
using FluentPDF.Enum;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class PathCommand : IBoundingBox, IScale
    {
        /// <summary>
        /// Any tag value that a switch does not handle makes that method throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private PDFPathCommand pdfPathCommand;
        private double x;
        private double y;
        private double radius;
        private double startAngle;
        private double endAngle;

        public PdfPoint LeftLowerCorner()
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                    return new PdfPoint(x, y);
                case PDFPathCommand.LineTo:
                    return new PdfPoint(x, y);
                // For an arc, the extreme points come from GetArcCorners relative to the centre
                // and are then shifted by the centre (x, y).
                case PDFPathCommand.Arc:
                    List<PdfPoint> cornersOfArc = GetArcCorners();
                    var boundingBoxCorner = new PdfPoint(cornersOfArc.Min(x => x.GetX()),
                        cornersOfArc.Min(x => x.GetY()));
                    return new PdfPoint(x + boundingBoxCorner.GetX(), y + boundingBoxCorner.GetY());
                case PDFPathCommand.Circle:
                    // A circle's box is its centre moved by the radius in both directions: centre
                    // (3, 4) with radius 2 gives (1, 2) here and (5, 6) for the right top corner.
                    return new PdfPoint(x, y).Translate(new PdfPoint(-radius, -radius));
                case PDFPathCommand.Close:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public PdfPoint RightTopCorner()
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                    return new PdfPoint(x, y);
                case PDFPathCommand.LineTo:
                    return new PdfPoint(x, y);
                case PDFPathCommand.Arc:
                    List<PdfPoint> cornersOfArc = GetArcCorners();
                    var boundingBoxCorner = new PdfPoint(cornersOfArc.Max(x => x.GetX()),
                        cornersOfArc.Max(x => x.GetY()));
                    return new PdfPoint(x + boundingBoxCorner.GetX(), y + boundingBoxCorner.GetY());
                case PDFPathCommand.Circle:
                    return new PdfPoint(x, y).Translate(new PdfPoint(radius, radius));
                case PDFPathCommand.Close:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Angles are left unchanged, since scaling about the origin does not change directions.
        /// </summary>
        public void Scale(double scalingFactor)
        {
            x *= scalingFactor;
            y *= scalingFactor;
            radius *= scalingFactor;
        }

        internal PathCommand MoveTo(double inputX, double inputY)
        {
            pdfPathCommand = PDFPathCommand.MoveTo;
            x = inputX;
            y = inputY;
            return this;
        }

        internal PathCommand LineTo(double inputX, double inputY)
        {
            pdfPathCommand = PDFPathCommand.LineTo;
            x = inputX;
            y = inputY;
            return this;
        }

        internal PathCommand Circle(double inputX, double inputY, double inputRadius)
        {
            pdfPathCommand = PDFPathCommand.Circle;
            x = inputX;
            y = inputY;
            radius = inputRadius;
            return this;
        }

        internal PathCommand Arc(double inputX, double inputY, double inputRadius, double inputStartAngle,
            double inputEndAngle)
        {
            pdfPathCommand = PDFPathCommand.Arc;
            x = inputX;
            y = inputY;
            radius = inputRadius;
            startAngle = inputStartAngle;
            endAngle = inputEndAngle;
            return this;
        }

        internal PathCommand Close()
        {
            pdfPathCommand = PDFPathCommand.Close;
            return this;
        }

        /// <summary>
        /// Only the reference point moves; radius and angles are unaffected. For Close, x and y are
        /// updated but never read.
        /// </summary>
        internal void Translate(double inputX, double inputY)
        {
            x += inputX;
            y += inputY;
        }

        internal void Rotate(double rotationAngle)
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                case PDFPathCommand.LineTo:
                    RotatePoint(rotationAngle);
                    break;
                // An arc's centre is rotated and both angles advance by the same amount, so the
                // arc keeps its sweep while turning with the path.
                case PDFPathCommand.Arc:
                    RotatePoint(rotationAngle);
                    startAngle += rotationAngle;
                    endAngle += rotationAngle;
                    break;
                case PDFPathCommand.Circle:
                    RotatePoint(rotationAngle);
                    break;
                case PDFPathCommand.Close:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal void Create(PdfCanvas pdfCanvas, PdfPoint offset)
        {
            switch (pdfPathCommand)
            {
                case PDFPathCommand.MoveTo:
                    // The offset is subtracted from every coordinate, so a point at (10, 5) with
                    // offset (2, 1) is drawn at (8, 4).
                    pdfCanvas.MoveTo(x - offset.GetX(), y - offset.GetY());
                    break;
                case PDFPathCommand.LineTo:
                    pdfCanvas.LineTo(x - offset.GetX(), y - offset.GetY());
                    break;
                case PDFPathCommand.Arc:
                    // A straight line first joins the current point to the arc's start. BezierArc
                    // then approximates the arc inside the circle's bounding square, with the
                    // angles converted from radians to degrees; the last argument is the sweep,
                    // endAngle minus startAngle.
                    pdfCanvas.LineTo(x - offset.GetX() + Math.Cos(startAngle) * radius,
                        y - offset.GetY() + Math.Sin(startAngle) * radius);
                    IList<double[]> points = PdfCanvas.BezierArc(x - radius - offset.GetX(), y - radius - offset.GetY(),
                        x + radius - offset.GetX(), y + radius - offset.GetY(), startAngle * 180 / Math.PI,
                        (endAngle - startAngle) * 180 / Math.PI);
                    if (points.Count == 0)
                        break;
                    // Each entry holds four points as eight numbers. The first point is where the
                    // path already is, so indices 2 to 7 give the two control points and the end
                    // point for CurveTo.
                    foreach (var point in points)
                        pdfCanvas.CurveTo(point[2], point[3], point[4], point[5], point[6], point[7]);
                    break;
                case PDFPathCommand.Circle:
                    pdfCanvas.Circle(x - offset.GetX(), y - offset.GetY(), radius);
                    break;
                case PDFPathCommand.Close:
                    pdfCanvas.ClosePath();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Collects candidate extreme points of the arc relative to its centre: both endpoints,
        /// plus the axis crossings at multiples of π/2 that lie after the smaller angle and up to
        /// the larger one. Start 0.5 and end 2.0 give startQuadrant floor(0.32) + 1 = 1 and
        /// endQuadrant floor(1.27) = 1, which adds the point at π/2, (0, radius). Start -0.5 and
        /// end 0.5 give 0 and 0, which adds (radius, 0).
        /// </summary>
        private List<PdfPoint> GetArcCorners()
        {
            int startQuadrant = (int) Math.Floor(Math.Min(startAngle, endAngle) / (Math.PI / 2)) + 1;
            int endQuadrant = (int) Math.Floor(Math.Max(startAngle, endAngle) / (Math.PI / 2));
            var cornersByAngle =
                new List<PdfPoint>
                {
                    new PdfPoint(Math.Cos(startAngle) * radius, Math.Sin(startAngle) * radius),
                    new PdfPoint(Math.Cos(endAngle) * radius, Math.Sin(endAngle) * radius)
                };
            for (int quadrant = startQuadrant; quadrant <= endQuadrant; quadrant++)
            {
                double middleAngleIntoTheQuadrant = quadrant * Math.PI / 2;
                cornersByAngle.Add(new PdfPoint(Math.Cos(middleAngleIntoTheQuadrant) * radius,
                    Math.Sin(middleAngleIntoTheQuadrant) * radius));
            }

            return cornersByAngle;
        }

        /// <summary>
        /// Standard rotation about (0, 0), rounded to four decimals so values like cos(π/2) settle
        /// to zero; (1, 0) rotated by π/2 becomes (0, 1).
        /// </summary>
        public void RotatePoint(double angle)
        {
            var newX = Math.Round(x * Math.Cos(angle) - Math.Sin(angle) * y, 4);
            var newY = Math.Round(x * Math.Sin(angle) + Math.Cos(angle) * y, 4);
            x = Math.Round(newX, 4);
            y = Math.Round(newY, 4);
        }
    }
}
