/*
 * Grows the original segment by merging in any other segment that lengthens it, until a pass over
 * the remaining segments adds nothing. It then maps the result back in the original's direction.
 * Each successful merge removes that segment and restarts the pass, so a segment that touches the
 * original only through another one, A to C via B, is still absorbed.
 */
using Common.Implementations.Builders;
using Common.Interfaces;
using System.Linq;

namespace Common.Geometry.LineSegmentOperations
{
    internal sealed class MergeMultiple<TLineSegment, TPoint> : ICalculate<TLineSegment>
    {
        private readonly ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter;
        /// <summary>
        /// Running merged result; it is reset from the first 1D segment on every Calculate call and
        /// updated by Merge.
        /// </summary>
        private LineSegment1D thisLineSegment;
        private readonly bool isPositiveDirection;

        public MergeMultiple(ILineSegmentParallel<TLineSegment, TPoint> lineSegmentConverter)
        {
            // The direction is read once, at construction and with tolerance 0, so it reflects the
            // original segment before any merge.
            isPositiveDirection = lineSegmentConverter.GetLineSegments(0).First().IsPositiveDirection();
            this.lineSegmentConverter = lineSegmentConverter;
        }

        public IToleranceBuilder<TLineSegment> InitializeToleranceBuilder()
        {
            return new ToleranceBuilder<TLineSegment>(this);
        }

        public TLineSegment Calculate(double tolerance)
        {
            var lineSegments1D = lineSegmentConverter.GetLineSegments(tolerance);
            // Copied so that merging and direction switches leave the converter's segment
            // untouched.
            thisLineSegment = lineSegments1D[0].DeepCopy();
            return Merge(lineSegments1D, tolerance);
        }

        private TLineSegment Merge(System.Collections.Generic.IList<LineSegment1D> lineSegments1D, double tolerance)
        {
            if (lineSegments1D.Count < 2)
            {
                if (isPositiveDirection != thisLineSegment.IsPositiveDirection())
                {
                    thisLineSegment.SwitchDirection();
                }
                return lineSegmentConverter.TransformLineSegment(thisLineSegment);
            }
            // Length at the start of this pass; a merge counts as progress only if it grows the
            // segment by at least the tolerance.
            var lenght = thisLineSegment.GetLength();
            for (var i = 1; i < lineSegments1D.Count; i++)
            {
                thisLineSegment = thisLineSegment.Merge(lineSegments1D[i]).Tolerance(tolerance);
                // E.g. original 0..4 with tolerance 0.1: merging 3..7 gives length 7, which is at
                // least 4.1, so 3..7 is removed and the pass restarts; merging 1..2 leaves length
                // 4, which is no progress.
                if (lenght + tolerance <= thisLineSegment.GetLength())
                {
                    // RemoveAt changes the list returned by the converter; for the 1D converter
                    // that is its own stored list.
                    lineSegments1D.RemoveAt(i);
                    return Merge(lineSegments1D, tolerance);
                }
            }
            // Merging can flip the orientation, so the direction read at construction is applied
            // again.
            if (isPositiveDirection != thisLineSegment.IsPositiveDirection())
            {
                thisLineSegment.SwitchDirection();
            }
            return lineSegmentConverter.TransformLineSegment(thisLineSegment);
        }
    }
}
