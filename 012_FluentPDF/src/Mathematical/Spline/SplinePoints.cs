/*
 * Prepares interpolation points: sorts them by x and merges neighbours that agree within 1e-9 in
 * both x and y. It throws if one x carries two different y values or if fewer than two points
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;

namespace FluentPDF.Mathematical.Spline
{
    internal sealed class SplinePoints
    {
        public List<PdfPoint> Points { get; }

        public SplinePoints(IEnumerable<PdfPoint> pointsForSpline)
        {
            Points = pointsForSpline.OrderBy(x => x.GetX()).ToList();
            RemoveDuplicates();
            
            if (Points.Count < 2) {
                throw new Exception("Not enough points");
            }
        }

        private void RemoveDuplicates()
        {
            for (var i = 0; i < Points.Count - 1; i++) {
                var pointOne = Points[i];
                var pointTwo = Points[i + 1];

                if (Math.Abs(pointOne.GetX() - pointTwo.GetX()) < Math.Pow(10, -9)) {
                    if (Math.Abs(pointOne.GetY() - pointTwo.GetY()) < Math.Pow(10, -9)) {
                        Points.RemoveAt(i);
                        // Steps back so the point that slid into slot i is compared with its new
                        // neighbour.
                        i--;
                    }
                    else {
                        throw new Exception("Same X values but different Y");
                    }
                }
            }
        }
    }
}
