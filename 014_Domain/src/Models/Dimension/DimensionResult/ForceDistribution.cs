/*
 * Stores piecewise linear load distributions along a member, one list of LineDistribution segments
 * per component X, Y and Z. Merge splits every axis at all segment endpoints and sums the
 * overlapping loads. MergeLineDistribution does the same for a single list and then joins
 * collinear neighbours, and MergeSmallTolerances fuses adjacent constant segments.
 * IsResultantsEqual compares two distributions axis by axis using the summed segment areas.
 */
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Common;
using Common.Math.Comparer;
using Domain.DataTransferObject.DimensionResult;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.DimensionResult
{
    public class ForceDistribution : IForceDistribution
    {
        #region Properties

        public List<ILineDistribution> X { get; set; } = new List<ILineDistribution>();

        public List<ILineDistribution> Y { get; set; } = new List<ILineDistribution>();

        public List<ILineDistribution> Z { get; set; } = new List<ILineDistribution>();

        #endregion Properties

        #region Constructors

        public ForceDistribution()
        {
        }

        public ForceDistribution(List<ILineDistribution> x, List<ILineDistribution> y, List<ILineDistribution> z)
        {
            // Segments of length 1e-4 or less are dropped on the way in.
            X = RemoveShortValues(x);
            Y = RemoveShortValues(y);
            Z = RemoveShortValues(z);
        }

        public ForceDistribution(ForceDistributionDto dto)
        {
            // The four-argument LineDistribution constructor reorders each segment so that x1 is
            // not greater than x2.
            X = new List<ILineDistribution>(dto.X.Select(x => new LineDistribution(x.x1, x.y1, x.x2, x.y2)).ToList());
            Y = new List<ILineDistribution>(dto.Y.Select(x => new LineDistribution(x.x1, x.y1, x.x2, x.y2)).ToList());
            Z = new List<ILineDistribution>(dto.Z.Select(x => new LineDistribution(x.x1, x.y1, x.x2, x.y2)).ToList());
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Concatenates both distributions per axis and replaces this instance's lists with the
        /// merged result. The argument is left unchanged, and the method returns this.
        /// </summary>
        public IForceDistribution Merge(IForceDistribution forceDistribution)
        {
            var xList = new List<ILineDistribution>();
            xList.AddRange(X);
            xList.AddRange(forceDistribution.X);

            var yList = new List<ILineDistribution>();
            yList.AddRange(Y);
            yList.AddRange(forceDistribution.Y);

            var zList = new List<ILineDistribution>();
            zList.AddRange(Z);
            zList.AddRange(forceDistribution.Z);

            X = Merge(xList);
            Y = Merge(yList);
            Z = Merge(zList);

            return this;
        }

        /// <summary>
        /// Cuts the axis at every endpoint and sums the loads of all segments on each piece.
        /// Example: A = 10 on [0,2] and B = 5 on [1,3] give breakpoints 0, 1, 2 and 3, and pieces
        /// [0,1]=10, [1,2]=15 and [2,3]=5. A adds zero on [2,3] because GetLoadBetween treats
        /// touching ends as no overlap.
        /// </summary>
        private List<ILineDistribution> Merge(IEnumerable<ILineDistribution> others)
        {

            var lineDistributions = others.ToList();

            // Endpoints equal within DoubleComparer(6) count as one, so nearly identical
            // breakpoints do not create sliver pieces; the first value added is the one kept.
            var pointsSet = new SortedSet<double>(Comparer<double>.Create((a, b) => new DoubleComparer(6).Equals(a, b) ? 0 : a.CompareTo(b)));
            foreach (var x in lineDistributions)
            {
                pointsSet.Add(x.x1);
                pointsSet.Add(x.x2);
            }

            var points = pointsSet.ToArray();

            var resultLineDistributions = new List<ILineDistribution>();

            for (var i = 0; i < points.Length - 1; i++)
            {
                var point1 = points[i];
                var point2 = points[i + 1];
                var value1 = 0d;
                var value2 = 0d;

                foreach (var loadDistribution in lineDistributions.Select(lineDistribution => lineDistribution.GetLoadBetween(point1, point2)))
                {
                    value1 += loadDistribution.y1;
                    value2 += loadDistribution.y2;
                }

                var newLineDistribution = new LineDistribution(point1, value1, point2, value2);
                // Pieces whose summed load stays below 1e-6 at both ends are dropped, leaving gaps
                // where no load acts.
                if (newLineDistribution.GetAbsoluteMaximum() < Math.Pow(10, -6))
                {
                    continue;
                }

                resultLineDistributions.Add(newLineDistribution);
            }
            return resultLineDistributions;
        }

        public int ResultCount()
        {
            return X.Count + Y.Count + Z.Count;
        }

        public ForceDistributionDto ConvertToDto()
        {
            return new ForceDistributionDto
            {
                X = X.Select(lineDistribution => ((LineDistribution)lineDistribution).ConvertToDto()).ToList(),
                Y = Y.Select(lineDistribution => ((LineDistribution)lineDistribution).ConvertToDto()).ToList(),
                Z = Z.Select(lineDistribution => ((LineDistribution)lineDistribution).ConvertToDto()).ToList(),
            };
        }

        public void MergeSmallTolerances()
        {
            X = MergeSmallTolerancesLineDistributions(X);
            Y = MergeSmallTolerancesLineDistributions(Y);
            Z = MergeSmallTolerancesLineDistributions(Z);
        }

        /// <summary>
        /// Fuses neighbours that touch within 1e-4 and carry the same constant load to three
        /// decimals; for example [0,1]=5, [1,2]=5, [2,3]=8 becomes [0,2]=5, [2,3]=8. An empty list
        /// is returned as is, and a list where no segment exceeds 1e-6 becomes a new empty list. A
        /// single segment is returned unchanged.
        /// </summary>
        private static List<ILineDistribution> MergeSmallTolerancesLineDistributions(
            List<ILineDistribution> original)
        {
            if (!original.Any())
            {
                return original;
            }

            if (!original.Any(x => Math.Pow(10, -6) < x.GetMaximumAbsoluteValue()))
            {
                return new List<ILineDistribution>();
            }

            if (original.Count < 2)
            {
                return original;
            }

            // The first segment is kept as the same object, not a copy, so widening it below
            // writes into the caller's instance.
            var lineDistributions = new List<ILineDistribution> { original.First() };

            // True when the last result element came from a merge or is the initial first segment,
            // so it can be widened in place. False when it is a fresh copy of original[i], which
            // is then replaced by one combined segment.
            var isPreviousZero = true;
            for (var i = 0; i < original.Count - 1; i++)
            {
                // Only original[i] and original[i + 1] are compared, not the merged result; this
                // holds because a merge needs both to carry the same constant value.
                if (Math.Abs(original[i].x2 - original[i + 1].x1) < Math.Pow(10, -4) &&
                    original[i].IsAllLoadValuesEqual(original[i + 1], 3))
                {
                    if (isPreviousZero)
                    {
                        lineDistributions[lineDistributions.Count - 1].x2 = original[i + 1].x2;
                    }
                    else
                    {
                        lineDistributions.RemoveAt(lineDistributions.Count - 1);
                        lineDistributions.Add(new LineDistribution(
                            original[i].x1, original[i].y1,
                            original[i + 1].x2, original[i + 1].y2));
                    }

                    isPreviousZero = true;
                    continue;
                }

                isPreviousZero = false;
                lineDistributions.Add(new LineDistribution(
                    original[i + 1].x1, original[i + 1].y1,
                    original[i + 1].x2, original[i + 1].y2));
            }

            return lineDistributions;
        }

        /// <summary>
        /// Sorting by x1 lets MergeLoadValues stop scanning early. The last pass joins pieces that
        /// continue one another along the same line.
        /// </summary>
        public IEnumerable<ILineDistribution> MergeLineDistribution(IEnumerable<ILineDistribution> lineDistribution)
        {
            var orderedList = lineDistribution.OrderBy(x => x.x1).ThenBy(x => x.x2).ToList();
            var orderedPoints = GetUniquePointsOrdered(orderedList);
            var mergedList = MergeLoadValues(orderedPoints, orderedList);
            return ForcesOnSameLine(mergedList);
        }

        private static IList<double> GetUniquePointsOrdered(
            IEnumerable<ILineDistribution> orderedLineDistributionList)
        {
            // Points go through Round(6) before deduplication, so endpoints differing only past
            // the sixth decimal collapse to one.
            var listX = new HashSet<double>();
            foreach (var force in orderedLineDistributionList)
            {
                listX.Add(force.x1.Round(6));
                listX.Add(force.x2.Round(6));
            }

            return listX.OrderBy(x => x).ToList();
        }

        /// <summary>
        /// For each interval between consecutive points, sums the loads of segments that start at
        /// or before the interval and end at or after it, within 1e-6.
        /// </summary>
        private static IList<ILineDistribution> MergeLoadValues(
            IList<double> orderedPoints, IList<ILineDistribution> orderedList)
        {
            var lineDistributions = new List<ILineDistribution>();
            for (var i = 0; i < orderedPoints.Count - 1; i++)
            {
                var x1 = orderedPoints[i];
                var x2 = orderedPoints[i + 1];
                var y1 = 0d;
                var y2 = 0d;
                foreach (var lineDistribution in orderedList)
                {
                    // The list is ordered by x1, so once a segment starts beyond this interval, no
                    // later one can cover it.
                    if (x1 + Math.Pow(10, -6) < lineDistribution.x1)
                    {
                        break;
                    }

                    if (lineDistribution.x1 < x1 + Math.Pow(10, -6) && x2 < lineDistribution.x2 + Math.Pow(10, -6))
                    {
                        var load = lineDistribution.GetLoadBetween(x1, x2);
                        y1 += load.y1;
                        y2 += load.y2;
                    }
                }

                // Unlike Merge, the drop threshold here is 1e-3 on both end values.
                if (Math.Abs(y1) <= Math.Pow(10, -3) && Math.Abs(y2) <= Math.Pow(10, -3))
                {
                    continue;
                }

                lineDistributions.Add(new LineDistribution
                {
                    x1 = x1,
                    x2 = x2,
                    y1 = y1,
                    y2 = y2,
                });
            }
            return lineDistributions;
        }

        public double GetResultant(IEnumerable<ILineDistribution> lineDistributions)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution.GetResultant());
        }

        public double GetResultantBetweenPoints(
            IEnumerable<ILineDistribution> lineDistributions, double start, double end)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution.GetResultantBetweenPoints(start, end));
        }

        public double GetResultantMoment(IEnumerable<ILineDistribution> lineDistributions)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution.GetResultantMoment());
        }

        public double ResultantMomentBetweenPoints(
            IEnumerable<ILineDistribution> lineDistributions, double start, double end)
        {
            return lineDistributions.Sum(lineDistribution => lineDistribution
                .GetResultantMomentBetweenPoints(start, end));
        }

        /// <summary>
        /// Empties the existing list objects, so any caller holding references to them sees them
        /// cleared too.
        /// </summary>
        public IForceDistribution Clear()
        {
            X.Clear();
            Y.Clear();
            Z.Clear();
            return this;
        }

        /// <summary>
        /// An axis passes only if the absolute difference is at most 0.01 and at most 0.1 percent
        /// of this instance's resultant. Example: 5 against 5.008 differs by only 0.008 but by 0.16
        /// percent, so the result is false. If this resultant is zero, any nonzero difference
        /// fails, while two zeros pass because 0/0 is NaN.
        /// </summary>
        public bool IsResultantsEqual(IForceDistribution other)
        {
            var xDifference = Math.Abs(GetResultant(X) - GetResultant(other.X));
            if (xDifference > 0.01 ||
                xDifference / Math.Abs(GetResultant(X)) > 0.001 ||
                xDifference > 0.1)
            {
                return false;
            }

            var yDifference = Math.Abs(GetResultant(Y) - GetResultant(other.Y));
            if (yDifference > 0.01 ||
                yDifference / Math.Abs(GetResultant(Y)) > 0.001 ||
                yDifference > 0.1)
            {
                return false;
            }

            var zDifference = Math.Abs(GetResultant(Z) - GetResultant(other.Z));
            if (zDifference > 0.01 ||
                zDifference / Math.Abs(GetResultant(Z)) > 0.001 ||
                zDifference > 0.1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Joins neighbours that meet within 1e-6 in both position and value and that IsParallel
        /// accepts; for example 0→1 on [0,1] and 1→2 on [1,2] become 0→2 on [0,2]. The list is
        /// changed in place and returned.
        /// </summary>
        private static IEnumerable<ILineDistribution> ForcesOnSameLine(
            IList<ILineDistribution> orderedResults)
        {
            for (var i = 0; i < orderedResults.Count - 1; i++)
            {
                if (!(Math.Abs(orderedResults[i].x2 - orderedResults[i + 1].x1) < Math.Pow(10, -6)
                      && Math.Abs(orderedResults[i].y2 - orderedResults[i + 1].y1) < Math.Pow(10, -6)
                      && orderedResults[i].IsParallel(orderedResults[i + 1])))
                {
                    continue;
                }

                orderedResults[i].x2 = orderedResults[i + 1].x2;
                orderedResults[i].y2 = orderedResults[i + 1].y2;

                orderedResults.RemoveAt(i + 1);
                // Steps back so the widened segment is tested against its new neighbour.
                i--;
            }

            return orderedResults;
        }

        private static List<ILineDistribution> RemoveShortValues(IEnumerable<ILineDistribution> values)
        {
            return values.Where(x => Math.Pow(10, -4) < x.GetLength()).ToList();
        }

        #endregion Methods
    }
}
