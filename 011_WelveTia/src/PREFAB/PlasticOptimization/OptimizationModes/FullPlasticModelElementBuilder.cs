/*
 * Gathers shell elements and anchorages from the elements builder, and point and line supports
 * from the support builder. It then wraps them, together with the given solver and an anchorage
 * lookup built from the rebar truss elements, into one PlasticElements set. The lists are kept in
 * fields that are replaced on every call.
 */
using System.Collections.Generic;
using Domain.Services.Element;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Services.Builder;
using PREFAB.PlasticOptimization.Services.Builder.Supports;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.PlasticOptimization.OptimizationModes
{
    public class FullPlasticModelElementBuilder
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IPlasticElementsBuilder plasticElementsBuilder;
        private readonly PlasticSupportBuilder plasticSupportBuilder;

        private IList<PlasticShellElement> shells;
        private IList<PlasticLineSupport> lineSupports;
        private IList<PlasticAnchorage> anchorages;
        private IList<PlasticPointSupport> pointSupports;
        private IList<PlasticTruss> trusses;

        public FullPlasticModelElementBuilder(IElementJoinedMarkService elementJoinedMarkService, IPlasticElementsBuilder plasticElementsBuilder, 
            PlasticSupportBuilder plasticSupportBuilder)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.plasticElementsBuilder = plasticElementsBuilder;
            this.plasticSupportBuilder = plasticSupportBuilder;
        }

        public PlasticElements GetPlasticElements(Solver solver)
        {
            shells = plasticElementsBuilder.GetAllShells();
            anchorages = plasticElementsBuilder.GetAllAnchorages();
            // The truss list passed on starts empty, so this builder adds no truss elements of its
            // own to the model.
            trusses = new List<PlasticTruss>();
            pointSupports = plasticSupportBuilder.GetPointSupports();
            lineSupports = plasticSupportBuilder.GetLineSupports();
            // The anchorage lookup is built from the joined-mark service's rebar truss elements,
            // not from the anchorages list returned just above.
            var anchorageDictionary = new AnchorageDictionary(elementJoinedMarkService.GetRebarTrussElements());
            return new PlasticElements(solver, anchorageDictionary, shells, anchorages, trusses, lineSupports, pointSupports);
        }
    }
}
