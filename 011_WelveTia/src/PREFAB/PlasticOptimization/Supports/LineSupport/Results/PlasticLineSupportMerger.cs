/*
 * Handles all supports and loads that lie on one line. It keeps only the items whose line matches,
 * splits their extents into unique segments, and runs a PlasticLineSegmentSupportMerger on each
 * segment. Calculate merges the per-segment force distributions into one per support GUID, and
 * GetDimensionResults wraps each of these in a DimensionResult. AddLoads and AddSupports return
 * the merger for chaining, and both must be called before Calculate.
 */
using System;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;
using PREFAB.PlasticOptimization.Elements;
using System.Collections.Generic;
using Common.Interfaces.Geometry.Dimensions3D;

namespace PREFAB.PlasticOptimization.Supports.LineSupport.Results
{
    public class PlasticLineSupportMerger : IPlasticLineSupportMerger
    {
        private readonly Line3D line;
        private readonly List<ILineLoad3D> loadsOnLine = new List<ILineLoad3D>();
        private readonly List<PlasticLineSupport> lineSupportsOnLine = new List<PlasticLineSupport>();

        public PlasticLineSupportMerger(Line3D line)
        {
            this.line = line;
        }

        public IPlasticLineSupportMerger AddSupports(IEnumerable<PlasticLineSupport> lineSupports)
        {
            // Supports and loads are matched by Line3D equality under the default tolerance.
            lineSupportsOnLine.AddRange(lineSupports.Where(x => x.LineSupport.Get3DLine().Equals(line).ToleranceDefault()));
            return this;
        }

        public IPlasticLineSupportMerger AddLoads(IEnumerable<ILineLoad3D> lineLoads)
        {
            loadsOnLine.AddRange(lineLoads.Where(x => x.Get3DLine().Equals(line).ToleranceDefault()));
            return this;
        }

        public Dictionary<Guid, ForceDistribution> Calculate()
        {
            // Every distinct support GUID starts with an empty ForceDistribution, so the indexers
            // here and in GetDimensionResults find a key even for a support that gets nothing from
            // any segment.
            Dictionary<Guid, ForceDistribution> edgeConnectionToElementForces =
                lineSupportsOnLine.Select(x => x.LineSupport.Guid).Distinct().ToDictionary(lineSupportGuid => lineSupportGuid,
                    plasticLineSupport => new ForceDistribution());
            foreach (LineSegment3D lineSegment3D in GetUniqueLineSegments())
            {
                // Each segment merger receives all loads and supports of the line and trims them
                // to its own segment; its results are merged into each support's running
                // distribution.
                foreach (KeyValuePair<Guid, ForceDistribution> result in new PlasticLineSegmentSupportMerger(lineSegment3D)
                             .AddLoads(loadsOnLine).AddSupports(lineSupportsOnLine)
                             .Calculate())
                {
                    edgeConnectionToElementForces[result.Key].Merge(result.Value);
                }
            }

            return edgeConnectionToElementForces;
        }

        public List<IDimensionResult> GetDimensionResults()
        {
            Dictionary<Guid, ForceDistribution> results = Calculate();
            List<IDimensionResult> dimensionResults = new List<IDimensionResult>();
            // DistinctBy yields one result per support GUID even when the same support appears
            // more than once.
            foreach (Domain.Models.Dimension.Support.ILineSupport lineSupport in lineSupportsOnLine
                         .DistinctBy(x => x.LineSupport.Guid).Select(x => x.LineSupport))
            {
                Guid id = lineSupport.Guid;
                // LineIndex is fixed at 0 and MovingLocal at false for every support result.
                DimensionResult dimensionResult = new DimensionResult
                {
                    ElementGuid = id,
                    Length = lineSupport.GetLength(),
                    LineIndex = 0,
                    MovingLocal = false,
                    ForceDistribution = results[id]
                };
                dimensionResults.Add(dimensionResult);
            }

            return dimensionResults;
        }

        private List<LineSegment3D> GetUniqueLineSegments()
        {
            List<ILineSegment3DExtension> allLineSegments = new();
            // Loads and supports are both ILineSegment3DExtension, so the split takes the extents
            // of both into account before each piece is solved separately.
            allLineSegments.AddRange(loadsOnLine);
            allLineSegments.AddRange(lineSupportsOnLine);
            return allLineSegments.SplitLineSegments().ToList();
        }
    }
}
