/*
 * Splits a straight line into evenly spaced arrow segments. The constructor measures the line,
 * derives every size from the unit line-force size setting, and then picks one of three layouts:
 * one arrow, exactly two, or as many as fit. In each layout the arrows and gaps fill the whole
 * length. Callers then step along Direction with the two offset helpers.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.LineMoment
{
    using System;
    using FluentPDF.Common;
    using File;

    public class ArrowsAlongLine
    {
        public ArrowsAlongLine(IPdfBuilder pdfBuilder, IPoint start, IPoint end)
        {
            PdfPoint vector = new PdfPoint(start, end);
            double length = vector.VectorLength();
            Direction = vector.ConvertToUnitVector();
            double forceLength = pdfBuilder.Settings.Sizes.ConvertLineForce(1, 1);

            // Each size follows from the unit line-force size; a force length of 50 gives arrow
            // length 10, head size 10/3, line width 0.5 and a gap of 6.
            ArrowLength = forceLength / 5;
            ArrowSize = ArrowLength / 3;
            LineWidth = ArrowLength / 20;
            SpaceBetweenArrows = ArrowLength * 0.6;

            NumberOfArrows = 2;

            // A line below this threshold gets a single arrow as long as the line itself, with no
            // gap.
            if (length < ArrowSize * 2 * Conversion.PointToMillimeter)
            {
                NumberOfArrows = 1;
                SpaceBetweenArrows = 0;
                ArrowLength = length;
            }
            else if (length < (ArrowLength * 2) + (SpaceBetweenArrows * 2))
            {
                TwoArrowForce(length);
            }
            else
            {
                MoreThanTwoArrowForces(length);
            }
        }

        public double LineWidth { get; set; }

        public int NumberOfArrows { get; set; }

        public double SpaceBetweenArrows { get; set; }

        public double ArrowSize { get; set; }

        public double ArrowLength { get; set; }

        public PdfPoint Direction { get; }

        public PdfPoint GetArrowHeadSize()
        {
            // Works on a deep copy of Direction, so the stored unit vector is not touched.
            return Direction.DeepCopy().Scale(ArrowSize);
        }

        public PdfPoint GetOffsetToNextArrow()
        {
            // The step from one arrow start to the next is one arrow plus one gap.
            return Direction.DeepCopy().Scale(ArrowLength + SpaceBetweenArrows);
        }

        private void TwoArrowForce(double length)
        {
            // Two arrows of length/2.5 plus a gap of half that add up to the full length; for
            // length 25 that is arrows of 10 and a gap of 5.
            ArrowLength = length / 2.5;
            SpaceBetweenArrows = (length / 2.5) * 0.5;
        }

        private void MoreThanTwoArrowForces(double length)
        {
            // Counts how many arrow-plus-gap steps fit before the last arrow, then spreads the
            // leftover over the gaps. With arrow 10, gap 6 and length 100: 90/16 = 5.625 floors to
            // 5, rest is 100 - 80 - 10 = 10, and the gap becomes (30 + 10)/5 = 8. That gives 6
            // arrows and 5 gaps totalling exactly 100.
            double numberOfArrows = (length - ArrowLength) / (ArrowLength + SpaceBetweenArrows);

            NumberOfArrows = (int)Math.Floor(Math.Max(numberOfArrows, 2));

            double rest = length - (NumberOfArrows * (ArrowLength + SpaceBetweenArrows)) - ArrowLength;
            SpaceBetweenArrows = ((NumberOfArrows * SpaceBetweenArrows) + rest) / NumberOfArrows;
            NumberOfArrows += 1;
            // The arrow count is capped at 1000.
            NumberOfArrows = Math.Min(NumberOfArrows, 1000);
        }
    }
}
