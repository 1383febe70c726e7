/*
 * Answers queries about the loads of the load combination whose Guid is held in the building
 * selector's LoadInformationObject. Each 3D load list is read from that object and passed, with
 * the combination Guid, to an IJoinLoads resolved from IoC. Normal 2D line loads are merged by
 * LoadMerge2D together with edge reactions from other planes. Nothing is cached, so every call
 * reads the selector's current state again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Loads;
using Domain.Services.Selector.Loads;
using WelveTia.Services.Loads.Join;
using WelveTia.Services.Shell;

namespace WelveTia.Services.Loads.Builder
{
    public class GetLoadBuilder : IGetLoadBuilder, IFluentInterface
    {
        /// <summary>
        /// Source of all data used here: the unit of work, the load information, the reactions and
        /// the loads service. It is read again on every call, so changing what it holds changes
        /// later results.
        /// </summary>
        private readonly BuildingSelector buildingSelector;

        public GetLoadBuilder(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public ILoadCombination LoadCombination()
        {
            var loadCombination = buildingSelector.UnitOfWork.LoadCombinationRepository
                .Get(buildingSelector.LoadInformationObject.LoadCombinationGuid);

            // When the repository returns null, a new combination of type Unknown is returned
            // instead, so callers always get an object; that object is not stored in the
            // repository.
            return loadCombination ?? new Domain.Models.Dimension.LoadCombination.LoadCombination
            {
                LoadCombinationType = DataStructureDimension.Enums.LoadCombinationType.Unknown
            };
        }

        public IEnumerable<ILoadCombinationLoadCase> LoadCasesInLoadCombination()
        {
            return buildingSelector.UnitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(
                buildingSelector.LoadInformationObject.LoadCombinationGuid);
        }

        public IEnumerable<IPointLoad> PointLoads()
        {
            Guid loadCombinationGuid = buildingSelector.LoadInformationObject.LoadCombinationGuid;

            return IoC.Get<IJoinLoads>().PointLoads(buildingSelector.LoadInformationObject.PointLoads, loadCombinationGuid);
        }

        public string GetPointLoadReference(IPointLoad pointLoad)
        {
            // The key is the point load's Guid followed directly by the combination's Guid with no
            // separator, so the same point load gives a different key in each combination.
            return $"{pointLoad.Guid}{buildingSelector.Loads.Get.LoadCombination().Guid}";
        }

        public IEnumerable<IPointLoad> PointLoads(Guid elementGuid)
        {
            // Filters the full result of PointLoads(), so the join for the whole combination runs
            // again on each call.
            return PointLoads().Where(x => x.AssignedToElementGuid == elementGuid);
        }

        public IEnumerable<ILineLoad3D> LineLoads()
        {
            Guid loadCombinationGuid = buildingSelector.LoadInformationObject.LoadCombinationGuid;

            return IoC.Get<IJoinLoads>().LineLoads(buildingSelector.LoadInformationObject.LineLoads, loadCombinationGuid);
        }

        public IEnumerable<ILineLoad3D> LineLoads(Guid elementGuid)
        {
            return LineLoads().Where(x => x.AssignedToElementGuid == elementGuid);
        }

        public IEnumerable<NormalLineLoad2D> LineLoadsNormalToAxis()
        {
            var lineLoads = new List<NormalLineLoad2D>();

            lineLoads.AddRange(buildingSelector.LoadInformationObject.LineLoads2DNormalToAxis);
            // Reactions from edge connections to other planes are added as ordinary normal line
            // loads, so the merge below sums them with the applied loads where they overlap.
            lineLoads.AddRange(buildingSelector.GetReactions.GetAllNormalEdgeConnectionReactionsOtherPlanes());

            return IoC.Get<LoadMerge2D>().MergeLineLoads(lineLoads);
        }

        public IEnumerable<LoadParallelToLine2D> LineLoads2DParallelToAxis()
        {
            var lineloads = new List<LoadParallelToLine2D>();

            lineloads.AddRange(buildingSelector.LoadInformationObject.LineLoads2DParallelToAxis);

            // A new list is returned, so callers adding to it do not change the list held in
            // LoadInformationObject.
            return lineloads;
        }

        public IEnumerable<LoadParallelToLine2D> LineMoments2DParallelToAxis()
        {
            var lineloads = new List<LoadParallelToLine2D>();

            lineloads.AddRange(buildingSelector.LoadInformationObject.LineMoments2DParallelToAxis);

            return lineloads;
        }

        public IEnumerable<ISurfaceLoad3D> SurfaceLoads()
        {
            Guid loadCombinationGuid = buildingSelector.LoadInformationObject.LoadCombinationGuid;

            return IoC.Get<IJoinLoads>().SurfaceLoads(buildingSelector.LoadInformationObject.SurfaceLoads, loadCombinationGuid);
        }

        public double GetSelfWeightPartialCoefficient()
        {
            return buildingSelector.LoadInformationObject.GammaSelfWeight;
        }

        public bool AnyLoads()
        {
            // Checks point loads, merged normal line loads, parallel 2D line loads and shear edge
            // reactions from other planes, in that order, and returns at the first non-empty one.
            // 3D line loads, surface loads and line moments are not looked at.
            if (PointLoads().Any())
            {
                return true;
            }

            // This runs the full merge of normal line loads, so merged pieces whose resultant is
            // 0.1 or less do not count here.
            if (LineLoadsNormalToAxis().Any())
            {
                return true;
            }

            if (LineLoads2DParallelToAxis().Any())
            {
                return true;
            }

            if (buildingSelector.GetReactions.GetAllShearEdgeConnectionReactionsOtherPlanes().Any())
            {
                return true;
            }

            return false;
        }
    }
}
