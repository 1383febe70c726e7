/*
 * Storey variant of the set-load builder. It sets the combination guid and the self-weight factor
 * the same way, but it does not convert line loads. It builds edge-connection reactions only when
 * a plane is set, and then attaches bar-shell results. The normal edge reactions are replaced with
 * an empty list before normal and shear reactions are combined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Loads;
using Domain.UnitOfWork;
using WelveTia.Print.Tables;
using WelveTia.Print.Tables.EdgeConnections;
using WelveTia.Services.Reactions;
using WelveTia.Services.Shell;

namespace WelveTia.Services.Loads.Builder.Storey
{
    public class SetStoreyLoadBuilder : ISetLoadBuilder
    {
        private readonly BuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;

        public SetStoreyLoadBuilder(BuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public IBuildingSelector LoadCombination(Guid loadCombinationGuid)
        {
            buildingSelector.LoadInformationObject.LoadCombinationGuid = loadCombinationGuid;
            // Reset so that repeated calls do not add onto the previous combination's factor.
            buildingSelector.LoadInformationObject.GammaSelfWeight = 0;
            foreach (var loadCombinationLoadCase in buildingSelector.Loads.Get.LoadCasesInLoadCombination())
            {
                if (unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                {
                    buildingSelector.LoadInformationObject.GammaSelfWeight += loadCombinationLoadCase.Coefficient;
                }
            }
            // Called before the bar-shell lookup. When no plane is set, this leaves the reaction
            // lists as they were.
            GetEdgeConnectionReactions();
            var shellGuids = buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid).ToList();
            buildingSelector.ReactionInformationObject.BarShellResults = IoC.Get<GetBarShellResults>().Select(buildingSelector.Shells().GetFEMMarks(), shellGuids, unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x => x.Guid));
            return buildingSelector;
        }

        private void GetEdgeConnectionReactions()
        {
            // Without a plane, every reaction property on ReactionInformationObject keeps its
            // previous value.
            if (buildingSelector.Get.Plane() == default) return;
            GetReactionOnPlane();

            // AllShearEdgeConnectionReactions is not assigned in this class, so whatever value the
            // selector already holds is combined here.
            var combinedLoad = new CombinedLoad(buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction,
                                                buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions,
                                                decimalTolerance: 2);

            // Sorted by start X, then by end Y, the same ordering the plane builder uses.
            buildingSelector.ReactionInformationObject.NormalAndShearEdgeConnectionReaction = combinedLoad.GetCombinedForces().OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetEndPoint().Y).ToList();
            buildingSelector.ReactionInformationObject.ShearEdgeConnectionReactions = combinedLoad.GetShearForces().OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetEndPoint().Y).ToList();
        }

        private IList<ILineLoad3D> GetLoadsOtherPlanes()
        {
            return null;
        }

        private void GetReactionOnPlane()
        {
            var loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            var allReactions = new List<ReactionNormalLoad2D>();
            // The list is empty and never filled, so CombinedLoad receives no normal reactions
            // from this builder.
            buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction = allReactions;
            
        }

    }
}
