/*
 * Records which kinds of loads and edge-connection reactions occur in at least one of a given set
 * of load combinations, so a print can decide what to offer. The constructor runs Calculate at
 * once. Calculate temporarily switches the selector's shared active load combination to each
 * non-empty guid, queries its loads and reactions, then switches back. Calculate only ever sets
 * the six flags to true, so each one means "present in some combination".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Selector;

namespace WelveTia.Print.Drawing.Elevation
{
	public class ForceButtonsToPrint
	{
		private readonly IBuildingSelector buildingSelector;

		public ForceButtonsToPrint(IBuildingSelector buildingSelector, List<Guid> loadCombinationGuids)
		{
			this.buildingSelector = buildingSelector;
			
			Calculate(loadCombinationGuids);
		}

		public bool PointForces { get; set; }
		public bool PointMoments { get; set; }
		public bool LineLoads2DNormalToAxis { get; set; }
		public bool LineLoads2DParallelToAxis { get; set; }
		public bool AllNormalEdgeConnectionReaction { get; set; }
		public bool AllShearEdgeConnectionReactions { get; set; }

		internal void Calculate(List<Guid> loadCombinationGuids)
		{
			// A null or empty list leaves every flag false and the active combination unchanged.
			if (loadCombinationGuids.IsNullOrEmpty())
			{
				return;
			}

			// The active combination is saved because the loop below overwrites that shared
			// selector state.
			var guidOriginal = buildingSelector.Loads.Get.LoadCombination().Guid;

			// Empty guids are skipped, so they never become the active combination.
			foreach (var loadCombinationGuid in loadCombinationGuids.Where(x => x != Guid.Empty))
			{
				buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);

				if (buildingSelector.Loads.Get.PointLoads().Any(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Force))
				{
					PointForces = true;
				}
				if (buildingSelector.Loads.Get.PointLoads().Any(x => x.LoadType == Domain.DataTransferObject.Enums.LoadType.Moment))
				{
					PointMoments = true;
				}
				if (buildingSelector.Loads.Get.LineLoadsNormalToAxis().Any())
				{
					LineLoads2DNormalToAxis = true;
				}

				// Shear edge reactions on other planes also count as parallel line loads for this
				// flag.
				if (buildingSelector.Loads.Get.LineLoads2DParallelToAxis().Any() || buildingSelector.GetReactions.GetAllShearEdgeConnectionReactionsOtherPlanes().Any())
				{
					LineLoads2DParallelToAxis = true;
				}

				if (buildingSelector.GetReactions.GetAllNormalEdgeConnectionReactions().Any())
				{
					AllNormalEdgeConnectionReaction = true;
				}
				if (buildingSelector.GetReactions.GetAllShearEdgeConnectionReactions().Any())
				{
					AllShearEdgeConnectionReactions = true;
				}
			}
			// If the saved guid was empty, nothing is restored and the selector stays on the last
			// combination set in the loop.
			if (guidOriginal != Guid.Empty)
			{
				buildingSelector.Loads.Set.LoadCombination(guidOriginal);
			}
		}
	}
}
