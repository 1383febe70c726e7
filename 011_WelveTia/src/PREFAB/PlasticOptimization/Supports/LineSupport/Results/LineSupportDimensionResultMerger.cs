/*
 * Builds dimension results for non-fake line supports from the edge loads of shells connected to
 * any support. GetLineSupportResults drives the steps: SetElements filters the inputs into fields,
 * SetLoadCombinationGuid reads the combination from the first connected shell, SetLineLoads turns
 * the selector's element loads into line loads for that combination, and GetLineSupports runs one
 * PlasticLineSupportMerger per unique support line. Each call to GetLineSupportResults overwrites
 * the fields, and later steps read what earlier ones set, so the steps only work in this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.Services.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;

namespace PREFAB.PlasticOptimization.Supports.LineSupport.Results
{
    public class LineSupportDimensionResultMerger
    {
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private List<PlasticShellElement> shellsConnectedToLineSupports;
        private Guid loadCombinationGuid;
        private List<ILineLoad3D> lineLoads;
        private IEnumerable<PlasticLineSupport> lineSupports;

        public LineSupportDimensionResultMerger(EdgeConnectionResultSelector edgeConnectionResultSelector)
        {
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
        }

        public IEnumerable<IDimensionResult> GetLineSupportResults(PlasticElements elements)
        {
            SetElements(elements);
            // Without connected shells there is no load combination to read, and without supports
            // there is nothing to merge, so an empty list is returned before First() is reached.
            if (!shellsConnectedToLineSupports.Any() || !lineSupports.Any())
            {
                return new List<IDimensionResult>();
            }

            SetLoadCombinationGuid();
            SetLineLoads();
            return GetLineSupports();
        }

        private IEnumerable<IDimensionResult> GetLineSupports()
        {
            List<IDimensionResult> dimensionResults = new();
            foreach (Line3D line3D in lineSupports.GetUniqueLines())
            {
                PlasticLineSupportMerger plasticLineSupportMerger = new(line3D);
                // Each merger filters the full load and support lists down to what lies on its own
                // line, so every line receives the complete lists.
                plasticLineSupportMerger.AddLoads(lineLoads).AddSupports(lineSupports);
                dimensionResults.AddRange(plasticLineSupportMerger.GetDimensionResults());
            }

            // Every result is stamped with the single combination taken from the first connected
            // shell.
            foreach (IDimensionResult dimensionResult in dimensionResults)
            {
                dimensionResult.LoadCombinationGuid = loadCombinationGuid;
            }

            return dimensionResults;
        }

        private void SetElements(PlasticElements elements)
        {
            shellsConnectedToLineSupports = elements.GetShellElements().Where(x => x.IsConnectedToAnySupport()).ToList();
            // ToList evaluates the filter once, because lineSupports is enumerated again for every
            // unique line.
            lineSupports = elements.GetLineSupports().Where(x => !x.IsFake).ToList();
        }

        private void SetLoadCombinationGuid()
        {
            loadCombinationGuid = shellsConnectedToLineSupports.First().GetLoadCombination().Guid;
        }

        private void SetLineLoads()
        {
            IList<DimensionResult3D> elementsLoads =
                edgeConnectionResultSelector.GetElementsLoads(shellsConnectedToLineSupports
                    .Select(x => x.GetShell()));
            // Must run after SetLoadCombinationGuid, because GetAllForce is asked only for
            // loadCombinationGuid.
            lineLoads = GetAsLineLoads(elementsLoads);
        }
        
        private List<ILineLoad3D> GetAsLineLoads(IEnumerable<DimensionResult3D> results)
        {
            List<ILineLoad3D> lineloads = new();

            foreach (DimensionResult3D dimensionResult3D in results)
            {
                lineloads.AddRange(dimensionResult3D.GetAllForce(loadCombinationGuid));
            }

            return lineloads;
        }
    }
}
