/*
 * Builds the load and reaction data on a shared building selector for one load combination.
 * LoadCombination stores the combination guid and sums the self-weight factor. It then projects
 * the line loads onto the plane and derives edge-connection reactions from reactions on this plane
 * and other planes. Finally it attaches bar-shell results. Every step writes into the selector's
 * LoadInformationObject and ReactionInformationObject, so later steps read what earlier ones
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using Domain.Services.Plane;
using Domain.Services.Selector;
using Domain.Services.Selector.Loads;
using Domain.Settings;
using Domain.UnitOfWork;
using WelveTia.Print.Tables;
using WelveTia.Print.Tables.EdgeConnections;
using WelveTia.Services.Loads.Builder.Line;
using WelveTia.Services.Reactions;
using WelveTia.Services.Shell;
using WelveTia.StruXML.Results;
using WelveTia.Services.Loads.Join;
using PREFAB.Services.Reactions;
using Common.Extensions;

namespace WelveTia.Services.Loads.Builder
{
    public class SetLoadBuilder : ISetLoadBuilder
    {
        private readonly BuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;

        public SetLoadBuilder(BuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public IBuildingSelector LoadCombination(Guid loadCombinationGuid)
        {
            // The guid must be set first, because GetReactionOnPlane later reads it back from
            // LoadInformationObject.
            buildingSelector.LoadInformationObject.LoadCombinationGuid = loadCombinationGuid;
            // Reset before summing so that calling again for another combination does not add onto
            // the previous total.
            buildingSelector.LoadInformationObject.GammaSelfWeight = 0;
            foreach (var loadCombinationLoadCase in buildingSelector.Loads.Get.LoadCasesInLoadCombination())
            {
                // Only cases flagged as self-weight add to the factor. For example, self-weight at
                // 1.35 plus live load at 1.5 gives GammaSelfWeight = 1.35.
                if (unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                {
                    buildingSelector.LoadInformationObject.GammaSelfWeight += loadCombinationLoadCase.Coefficient;
                }
            }
            // Line-load conversion must run before edge reactions, because both steps fill
            // separate lists on the same LoadInformationObject.
            ConvertLineLoadsTo2D();
            GetEdgeConnectionReactions();
            var shellGuids = buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid).ToList();
            // Results are limited to the FEM shell marks of this selector and to combinations
            // already calculated in FEM-Design.
            buildingSelector.ReactionInformationObject.BarShellResults = IoC.Get<GetBarShellResults>().Select(buildingSelector.Shells().GetFEMMarks(), shellGuids, unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x => x.Guid));
            return buildingSelector;
        }

        private void ConvertLineLoadsTo2D()
        {
            var get2DLineLoads = IoC.Get<Get2DLineLoads>();
            // Materialised once, so all three projections below read the same set of loads.
            var loads = buildingSelector.Loads.Get.LineLoads().ToList();
            var quaternion = buildingSelector.Get.Quaternion();
            buildingSelector.LoadInformationObject.LineLoads2DNormalToAxis = get2DLineLoads.GetJoinedLineLoadsNormalToAxis(loads, quaternion).ToList();
            buildingSelector.LoadInformationObject.LineLoads2DParallelToAxis = get2DLineLoads.GetJoinedLineLoadsParallelToAxis(loads, quaternion).ToList();
            buildingSelector.LoadInformationObject.LineMoments2DParallelToAxis = get2DLineLoads.GetJoinedLineMomentParallelToAxis(loads, quaternion).ToList();
        }

        private void GetEdgeConnectionReactions()
        {
            var get2DLineLoads = IoC.Get<Get2DLineLoads>();
            // Must run before the CombinedLoad step below, because it fills
            // AllNormalEdgeConnectionReaction and AllShearEdgeConnectionReactions as a side
            // effect.
            var reactions = GetReactionOnPlane();
            var loadsOtherPlanes = GetLoadsOtherPlanes();

            foreach (var reaction in reactions)
            {
                // Reactions from this plane that act across their line are added to the
                // other-plane loads so they are joined together.
                loadsOtherPlanes.Add(reaction);
            }
            var loads = IoC.Get<JoinLineLoads>().Join(loadsOtherPlanes).ToList();
            var loadMerge2D = IoC.Get<LoadMerge2D>();
            var quaternion = buildingSelector.Get.Quaternion();
            // Only the normal components are projected to 2D, then merged.
            buildingSelector.LoadInformationObject.LineLoads2DNormalToAxisOtherPlanes = loadMerge2D.MergeLineLoads(get2DLineLoads.GetJoinedLineLoadsNormalToAxis(loads, quaternion)).ToList();
            // Loads along the plane's forward direction stay as 3D loads. Equals is an exact
            // comparison, so a direction that is merely parallel or reversed is not matched here.
            buildingSelector.LoadInformationObject.LineLoads2DParallelToAxisOtherPlanes = loads.Where(x => x.Get3DLineSegment().GetDirection().Equals(quaternion.GetForwardVector())).ToList();
            foreach(var load in OtherPlanesShear())
            {
                buildingSelector.LoadInformationObject.LineLoads2DParallelToAxisOtherPlanes.Add(load);
            }
            // The tolerance of 2 is passed to CombinedLoad when it pairs normal and shear
            // reactions.
            var combinedLoad = new CombinedLoad(buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction,
                                                buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions,
                                                decimalTolerance: 2);

            // Sorted by start X, and then by end Y, so both result lists come out in a stable
            // order along the plane.
            buildingSelector.ReactionInformationObject.NormalAndShearEdgeConnectionReaction = combinedLoad.GetCombinedForces().OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetEndPoint().Y).ToList();
            buildingSelector.ReactionInformationObject.ShearEdgeConnectionReactions = combinedLoad.GetShearForces().OrderBy(x => x.GetStartPoint().X).ThenBy(x => x.GetEndPoint().Y).ToList();
        }

        /// <summary>
        /// Collects wall reactions from other planes that act along their own line. Each one must
        /// belong to the current combination or to its reaction load-case guid. Reactions whose
        /// Comment equals the name of an on-plane FEM shell or of any line support are dropped.
        /// </summary>
        private IEnumerable<ILineLoad3D> OtherPlanesShear()
        {


            var elementGuidsOnPlane = unitOfWork.ElementRepository.GetAllOnPlane(buildingSelector.Get.Plane()).Select(x=>x.Guid);
            var FEMMarks = IoC.Get<IElementJoinedMarkService>().GetFEMShellElements(elementGuidsOnPlane).ToList();
            var onPlaneNames = FEMMarks.Select(x => x.Element.Name).ToList();
            // Line supports from the whole repository are added, not only those on this plane.
            onPlaneNames.AddRange(unitOfWork.LineSupportRepository.GetAll().Select(x=>x.Name));
            // string.Equals here is ordinal and case-sensitive, so names must match exactly.
            return IoC.Get<WallReactionsStruXML>().GetWallReactionsOtherPlanes(buildingSelector.Shells().GetPhysicalMarks()).Where(x => x.Direction.IsParallel(x.GetDirection())).Where(x => x.LoadCaseGuid == buildingSelector.Loads.Get.LoadCombination().Guid || x.LoadCaseGuid == buildingSelector.Loads.Get.LoadCombination().ConvertToUniqueGuidReactionLoadCase()).Where(lineLoad3D => !onPlaneNames.Any(shellName => string.Equals(shellName, lineLoad3D.Comment)));
        }

        private IList<ILineLoad3D> GetLoadsOtherPlanes()
        {
            // Reactions whose global Z is parallel to the plane's forward vector are skipped. The
            // Y and Z force parts of the rest are kept for the current combination.
            var allReactions = buildingSelector.ReactionInformationObject.LoadsOnPlane.Where(x => !x.GetGlobalZ().IsParallel(buildingSelector.Get.Quaternion().GetForwardVector())).ToList();
            var loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination().Guid;
            var loadsOtherPlanes = new List<ILineLoad3D>();
            foreach (var reaction in allReactions)
            {
                loadsOtherPlanes.AddRange(reaction.GetForceY(loadCombinationGuid));
                loadsOtherPlanes.AddRange(reaction.GetForceZ(loadCombinationGuid));
            }
            return loadsOtherPlanes;
        }

        /// <summary>
        /// Besides its return value, this splits the on-plane reactions into normal and shear lists
        /// stored on ReactionInformationObject.
        /// </summary>
        private IEnumerable<ILineLoad3D> GetReactionOnPlane()
        {
            var reaction2DConverter = new Reaction2DConverter(buildingSelector.ReactionInformationObject.LoadsOnPlane.ToList(),
                                                               buildingSelector.Get.Quaternion(),
                                                               buildingSelector.LoadInformationObject.LoadCombinationGuid,
                                                               buildingSelector);
            buildingSelector.ReactionInformationObject.AllNormalEdgeConnectionReaction = reaction2DConverter.GetNormalReactions();
            buildingSelector.ReactionInformationObject.AllShearEdgeConnectionReactions = reaction2DConverter.GetShearReactions();

            // Returns the other-plane reactions that are not parallel to their line, which is the
            // reverse of the filter in OtherPlanesShear.
            return reaction2DConverter.GetOtherPlaneReactions().Where(x => !x.Direction.IsParallel(x.GetDirection()));
        }

        /// <summary>
        /// Returns the bar-shell results connected to the selector's FEM shell marks, taken
        /// straight from the repository.
        /// </summary>
        private IEnumerable<IBarShellResult> GetBarShellResults() 
        {
            var shells = buildingSelector.Shells().GetFEMMarks();
            return unitOfWork.BarShellResultRepository.GetAllConnectedToShells(shells.Select(x => x.Element.Guid));
        }

    }
}
