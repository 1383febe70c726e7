/*
 * Turns one plastic edge's force results into a DimensionResult keyed by element, line index and
 * load combination. The constructor collects all edges of the same shell element that share the
 * edge's unique id. ConvertToDimensionResult copies the edge directly when exactly one such edge
 * exists, and otherwise merges them. In the merged path, the non-free edges are grouped by
 * PlasticLineMerger. ToOne collapses each group into X, Y and Z distributions, with X averaged by
 * Merge, and the groups are gathered into one ForceDistribution. ToOne subtracts the group's
 * smallest start from every x1/x2 before merging and adds it back afterwards.
 */
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using PREFAB.PlasticOptimization.Elements;
using WelveTia.PlasticOptimization.Utilization.Variables.Edge;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.PlasticOptimization.Utilization.Resultant.Services
{
    public class DimensionResultConverter
    {
        private readonly PlasticEdge edge;
        private readonly PlasticShellElement shellElement;
        private readonly int edgeId;
        private readonly Guid loadCombinationGuid;
        /// <summary>
        /// Edges of the shell element whose unique id equals this edge's; the count decides between
        /// the single and the merged result.
        /// </summary>
        private readonly List<PlasticEdge> edgesSameId;

        /// <summary>
        /// Reads the shell element, id and load combination up front, so the edge must already
        /// belong to a shell element with a load combination.
        /// </summary>
        public DimensionResultConverter(PlasticEdge edge)
        {
            this.edge = edge;
            shellElement = edge.GetShellElement();
            edgeId = edge.GetUniqueId();
            loadCombinationGuid = shellElement.GetLoadCombination().Guid;

            edgesSameId = shellElement.GetEdges().Where(x => x.GetUniqueId() == edge.GetUniqueId()).ToList();
        }

        /// <summary>
        /// Any count other than one, including zero, takes the merged path.
        /// </summary>
        public DimensionResult ConvertToDimensionResult()
        {
            if (edgesSameId.Count != 1) //each load combination contains an individual edge of the same unique id to connect the various consumption factors
            {
                return MultipleEdgeResult();
            }

            return SingleEdgeResult(); //the easy one
        }

        /// <summary>
        /// LineIndex is the unique id minus one, e.g. id 3 gives index 2; length and distribution
        /// come straight from the edge.
        /// </summary>
        private DimensionResult SingleEdgeResult()
        {
            return new DimensionResult
            {
                ElementGuid = shellElement.GetElementGuid(),
                LineIndex = edgeId - 1,
                LoadCombinationGuid = loadCombinationGuid,
                Length = edge.GetLength(),
                ForceDistribution = edge.GetForceDistribution()
            };
        }

        /// <summary>
        /// Free edges are left out of the merge. Each merged group adds its Y and Z distributions
        /// as they are; X is added only when the group produced any.
        /// </summary>
        private DimensionResult MultipleEdgeResult()
        {
            var forceDistribution = new ForceDistribution();

            var mergedEdges = new PlasticLineMerger().GetMerge(
                                                        edgesSameId.Where(x => !x.IsFree()).ToList());

            foreach (var mergedEdge in mergedEdges)
            {
                var configuredLine = ToOne(mergedEdge);

                if (configuredLine.X.Any())
                {
                    // With detached tension in Y, the X resultant is spread as a constant over the
                    // first Y distribution's span, e.g. resultant 12 over a Y line of length 3
                    // gives 4 from its x1 to its x2.
                    if (mergedEdge.First().GetPlasticEdgeLimit().IsDetachedTensionY())
                    {
                        var yLineDistribution = configuredLine.Y.FirstOrDefault();
                        // Without a Y distribution, this group's X result is dropped.
                        if (yLineDistribution is not null)
                        {
                            double value = configuredLine.X.First().GetResultant() / yLineDistribution.GetLength();

                            var xLineDistribution = new LineDistribution(yLineDistribution.x1, value, yLineDistribution.x2, value);

                            forceDistribution.X.Add(xLineDistribution);
                        }
                    }
                    else
                    {
                        forceDistribution.X.AddRange(configuredLine.X);
                    }
                }

                forceDistribution.Y.AddRange(configuredLine.Y);
                forceDistribution.Z.AddRange(configuredLine.Z);

            }

            // Applied once, after all groups are collected.
            forceDistribution.MergeSmallTolerances();

            return new DimensionResult
            {
                ElementGuid = shellElement.GetElementGuid(),
                LineIndex = edgeId - 1,
                LoadCombinationGuid = loadCombinationGuid,
                Length = new Point3D(edgesSameId.First().Get3DLineSegment().Point1, edgesSameId.Last().Get3DLineSegment().Point2).GetLength(),
                ForceDistribution = forceDistribution
            };
        }

        /// <summary>
        /// Collapses one group into local coordinates. xMin is the smallest edge start, and
        /// lengthUnifiedEdge is the furthest end measured from it: edges starting at 2 and 5 with
        /// lengths 3 and 4 give xMin 2 and length max(3, 7) = 7.
        /// </summary>
        private IForceDistribution ToOne(List<PlasticEdge> plasticLines)
        {
            var xLineDistributions = new List<ILineDistribution>();
            var yLineDistributions = new List<ILineDistribution>();
            var zLineDistributions = new List<ILineDistribution>();

            double xMin = plasticLines.Select(plasticLine => plasticLine.Start).Min();
            double lengthUnifiedEdge = plasticLines.Select(plasticLine => plasticLine.Start - xMin + plasticLine.GetLength()).Max();

            foreach (var plasticLine in plasticLines)
            {
                var forceDistribution = plasticLine.GetForceDistribution();

                // Shifting by -xMin makes the group start at 0, matching the temporary
                // DimensionResult of length lengthUnifiedEdge below.
                foreach (var xLineDistribution in forceDistribution.X)
                {
                    xLineDistribution.x1 -= xMin;
                    xLineDistribution.x2 -= xMin;
                }

                foreach (var yLineDistribution in forceDistribution.Y)
                {
                    yLineDistribution.x1 -= xMin;
                    yLineDistribution.x2 -= xMin;
                }

                foreach (var zLineDistribution in forceDistribution.Z)
                {
                    zLineDistribution.x1 -= xMin;
                    zLineDistribution.x2 -= xMin;
                }

                xLineDistributions.AddRange(forceDistribution.X);
                yLineDistributions.AddRange(forceDistribution.Y);
                zLineDistributions.AddRange(forceDistribution.Z);
            }

            // With one edge nothing is merged, so the shift is undone and the distributions are
            // returned as collected.
            if (plasticLines.Count < 2)
            {
                var lineDistributions = new List<ILineDistribution>();
                lineDistributions.AddRange(xLineDistributions);
                lineDistributions.AddRange(yLineDistributions);
                lineDistributions.AddRange(zLineDistributions);

                foreach (var lineDistribution in lineDistributions)
                {
                    lineDistribution.x1 += xMin;
                    lineDistribution.x2 += xMin;
                }

                return new ForceDistribution
                {
                    X = xLineDistributions,
                    Y = yLineDistributions,
                    Z = zLineDistributions
                };
            }

            // This DimensionResult carries only the unified length and is used just for
            // MergeToSingleLineDistribution.
            var mergedElement = new DimensionResult
            {
                Length = lengthUnifiedEdge
            };

            // X is first reduced by Merge to one averaged distribution; Y and Z are merged as
            // collected.
            var singleLineDistributionX = mergedElement.MergeToSingleLineDistribution(Merge(plasticLines, xLineDistributions));
            var singleLineDistributionY = mergedElement.MergeToSingleLineDistribution(yLineDistributions);
            var singleLineDistributionZ = mergedElement.MergeToSingleLineDistribution(zLineDistributions);

            // FixLineDistribution drops near-zero pieces and restores the xMin shift on the rest.
            return new ForceDistribution
            {
                X = FixLineDistribution(singleLineDistributionX, xMin),
                Y = FixLineDistribution(singleLineDistributionY, xMin),
                Z = FixLineDistribution(singleLineDistributionZ, xMin)
            };
        }

        /// <summary>
        /// Keeps distributions whose largest absolute value is at least 1e-5 and shifts those back
        /// by xMin; skipped ones keep the shifted coordinates.
        /// </summary>
        private List<ILineDistribution> FixLineDistribution(IEnumerable<ILineDistribution> lineDistributions, double xMin)
        {
            var mergedLineDistribution = new List<ILineDistribution>();
            foreach (var lineDistribution in lineDistributions)
            {
                if (lineDistribution.GetMaximumAbsoluteValue() < Math.Pow(10, -5))
                {
                    continue;
                }

                mergedLineDistribution.Add(lineDistribution);
                lineDistribution.x1 += xMin; //xMin gets subtracted before. Now it gets added again.
                lineDistribution.x2 += xMin;
            }

            return mergedLineDistribution;
        }

        /// <summary>
        /// Replaces all X distributions by one constant distribution with the same total resultant.
        /// When the edges share connections and supports, it spans 0 to the joined segment length;
        /// otherwise it spans the smallest x1 to the largest x2, e.g. resultants 6 and 4 over 0..5
        /// give 10 / 5 = 2.
        /// </summary>
        private IList<ILineDistribution> Merge(List<PlasticEdge> plasticLines, IList<ILineDistribution> xLineDistributions)
        {
            if (!xLineDistributions.Any())
            {
                return new List<ILineDistribution>();
            }

            double resultant = 0;
            foreach (var xLineDistribution in xLineDistributions)
            {
                resultant += xLineDistribution.GetResultant();
            }

            if (IsConnectedToSame(plasticLines))
            {
                // The edges' 3D segments are joined into one, with a 1e-5 tolerance applied, to
                // get the length the resultant is spread over.
                double edgeLength = plasticLines.First().Get3DLineSegment()
                                                        .Merge(plasticLines.Skip(1).Select(plasticLine => plasticLine.Get3DLineSegment()).ToList())
                                                        .Tolerance(Math.Pow(10,-5))
                                                        .GetLength();
                double newValue = resultant / edgeLength;

                return new List<ILineDistribution>
                                 {
                                     new LineDistribution(0, newValue, edgeLength, newValue)
                                 };
            }

            double minX = xLineDistributions.Min(x => x.x1);
            double maxX = xLineDistributions.Max(x => x.x2);

            resultant /= (maxX - minX);

            return new List<ILineDistribution>
                {
                    new LineDistribution(minX, resultant, maxX, resultant)
                };
        }

        /// <summary>
        /// True only when every edge matches the first edge's connection count, each of its
        /// connections has an EqualProperties match among the first edge's, and the same two checks
        /// pass for supports.
        /// </summary>
        private bool IsConnectedToSame(List<PlasticEdge> plasticLines)
        {
            // The counts are compared first, since the membership checks below only look one way.
            int connectionAmount = plasticLines.First().ConnectedTo.Count;
            foreach (var plasticLine in plasticLines)
            {
                if (plasticLine.ConnectedTo.Count != connectionAmount)
                {
                    return false;
                }
            }

            var connectedTo = plasticLines.First().ConnectedTo;

            foreach (var plasticLine in plasticLines)
            {
                foreach (var connectedToPlasticEdge in plasticLine.ConnectedTo)
                {
                    if (!connectedTo.Any(x => x.EdgeConnection.EqualProperties(connectedToPlasticEdge.EdgeConnection)))
                    {
                        return false;
                    }
                }
            }

            // Supports are checked the same way as connections: count first, then membership
            // against the first edge's list.
            int supportAmount = plasticLines.First().GetSupports().Count();
            foreach (var plasticLine in plasticLines)
            {
                if (plasticLine.GetSupports().Count() != supportAmount)
                {
                    return false;
                }
            }

            var supports = plasticLines.First().GetSupports().ToList();

            foreach (var plasticLine in plasticLines)
            {
                foreach (var connectedToPlasticEdge in plasticLine.GetSupports())
                {
                    if (!supports.Any(x => x.EdgeConnection.EqualProperties(connectedToPlasticEdge.EdgeConnection)))
                    {
                        return false;
                    }
                }
            }


            return true;
        }
    }
}
