/*
 * Builds line loads on line supports from the shear that rebar anchorages with a free end pass
 * into the element at their other end. Multiple fills the anchorages field before it walks the
 * supports, and the private helpers read that field, so they rely on Multiple running first; each
 * call refreshes it. For each support and each calculated load combination, anchorages that cross
 * the support at right angles give loads whose direction is reversed and reassigned to the
 * support.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector.Common;
using Domain.UnitOfWork;

namespace PREFAB.Services.Reactions
{
    public class LineSupportShearTransferFromAnchorages : IGuidSelector<List<ILineLoad3D>>, IFluentInterface
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ILoadCombinationService loadCombinationService;
        /// <summary>
        /// Holds only anchorages with at least one end not connected to an element; it is replaced
        /// on every Multiple call.
        /// </summary>
        private List<IAnchorage> anchorages;

        public LineSupportShearTransferFromAnchorages(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, ILoadCombinationService loadCombinationService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.loadCombinationService = loadCombinationService;
        }

        public List<ILineLoad3D> Single(Guid lineSupportGuid)
        {
            return Multiple(new List<Guid> {lineSupportGuid});
        }

        public List<ILineLoad3D> Multiple(IEnumerable<Guid> lineSupportGuids)
        {
            var lineLoads = new List<ILineLoad3D>();
            anchorages = elementJoinedMarkService.GetRebarTrussElements().Where(
                anchorage => anchorage.StartConnectedElementGuid == Guid.Empty || anchorage.EndConnectedElementGuid == Guid.Empty)
                .ToList();

            foreach (var lineSupport in unitOfWork.LineSupportRepository.Get(lineSupportGuids))
            {
                var edgeDefinition = unitOfWork.EdgeConnectionRepository.Get(lineSupport.EdgeType);

                // A support with no edge connection definition always gets its anchorage shear.
                if (edgeDefinition == null)
                {
                    lineLoads.AddRange(LineSupportShearResults(lineSupport));
                    continue;
                }

                var plasticLimit = edgeDefinition.MergeStiffnessPlasticLimit().MovingLocalX;
                // When either plastic limit for local-x movement is below 0.001, the support
                // contributes no loads at all. For example, Negative 0 with Positive 5 skips it.
                if (plasticLimit.Negative < 0.001 || plasticLimit.Positive < 0.001)
                {
                    continue;
                }

                lineLoads.AddRange(LineSupportShearResults(lineSupport));
            }

            return lineLoads;
        }

        private List<ILineLoad3D> LineSupportShearResults(ILineSupport lineSupport)
        {
            var lineLoads = new List<ILineLoad3D>();
            foreach (var anchorage in anchorages.Where(anchorage=>lineSupport.IsBoxIntersecting(anchorage)))
            {
                lineLoads.AddRange(LineSupportAnchorageResults(lineSupport, anchorage));
            }
            return lineLoads;
        }

        private List<ILineLoad3D> LineSupportAnchorageResults(ILineSupport lineSupport, IAnchorage anchorage)
        {
            var lineLoads = new List<ILineLoad3D>();
            var supportLine = lineSupport.Get3DLineSegment();
            var anchorageLine = anchorage.GetLineSegment3D();
            // Only anchorages nearly perpendicular to the support count. If the absolute dot
            // product of the two directions exceeds 1e-5, as it does for parallel unit directions
            // where it is 1, no loads come back.
            if (Math.Pow(10, -5) < Math.Abs(supportLine.GetDirection().DotProduct(anchorageLine.GetDirection())))
            {
                return lineLoads;
            }

            // Picks the connected end. If both ends are empty, this stays Guid.Empty.
            var elementGuid = anchorage.StartConnectedElementGuid == Guid.Empty ? anchorage.EndConnectedElementGuid : anchorage.StartConnectedElementGuid;

            var lineLoadList = new List<ILineLoad3D>();
            foreach (var loadCombinationGuid in loadCombinationService.GetAllCalculated().Select(x => x.Guid))
            {
                var results = anchorage.GetShearTransferToElement(elementGuid, loadCombinationGuid);
                if (results.AnyLoad() == true)
                {
                    lineLoadList.Add(results);
                }
            }

            foreach (var lineLoad in lineLoadList)
            {
                if (lineLoad.AnyLoad() == true)
                {
                    // The returned load objects are changed in place: their direction is negated
                    // and their owner becomes the support instead of the element.
                    lineLoad.Direction.Scale(-1);
                    lineLoad.AssignedToElementGuid = lineSupport.Guid;
                    lineLoads.Add(lineLoad);
                }
            }

            return lineLoads;
        }
    }
}
