/*
 * Divides a 3D line segment into an odd number of pieces and gives each piece's length and centre
 * point. As fractions of the segment, the lengths double from both ends toward the middle, and the
 * middle piece takes the largest share.
 */
using System;
using System.Linq;
using Common.Geometry;

namespace PREFAB.PlasticOptimization
{
    public class PlasticLineSegmentSplitter
    {
        private readonly LineSegment3D lineSegment;
        private readonly int split;
        private readonly double[] values;

        public PlasticLineSegmentSplitter(LineSegment3D lineSegment, int split)
        {
            this.lineSegment = lineSegment;
            this.split = split;

            // Zero and every other even count are rejected here; negative odd counts pass this
            // test and fail the next one.
            if (split % 2 == 0)
            {
                throw new ArgumentException("Split must be odd");
            }

            if (split < 0)
            {
                throw new ArgumentException("Split must be positive");
            }

            if (split == 1)
            {
                values = new double[split];
                values[0] = 1;
                return;
            }

            values = new double[split];
            // The middle piece gets 1/g of the length, g being the number of pieces on each side.
            // With r = 1 + 2 + ... + 2^(g-1), the side pieces b, 2b, ... on both sides add up to 1
            // - 1/g, so all fractions sum to 1. For split 5: g = 2, middle 0.5, r = 3, b = 1/12,
            // giving 1/12, 2/12, 6/12, 2/12, 1/12.
            var g = (split - 1.0) / 2.0;
            values[(split - 1) / 2] = 1.0 / g;
            var r = 0.0;
            for (double i = 0; i < (split - 1.0) / 2.0; i++)
            {
                r += Math.Pow(2, i);
            }

            var b = (1 - 1.0 / g) / r / 2.0;

            for (var i = 0; i < (split - 1.0) / 2.0; i++)
            {
                values[i] = b;
                values[split - i - 1] = b;
                b *= 2;
            }
        }

        public int GetSplit()
        {
            return split;
        }

        public double GetLength(int index)
        {
            return values[index] * lineSegment.GetLength();
        }

        public Point3D GetCenter(int index)
        {
            // The centre fraction is the sum of the preceding fractions plus half of this one; for
            // split 5, index 1 gives 1/12 + 1/12 = 1/6 of the length from Point1.
            var l = values.Take(index).Sum() + values[index] / 2;
            return lineSegment.Point1.DeepCopy().Add(lineSegment.GetDirection().Scale(l * lineSegment.GetLength()));
        }
    }
}
