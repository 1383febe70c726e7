/*
 * Reduces stored dimension results to one peak force or moment value, for a single line, an
 * element in one load combination, an element across every load combination, a set of elements, or
 * all shell elements on a plane. Each level calls the level below it: plane, then elements, then
 * load combinations from the unit of work, then dimension results, then line distributions chosen
 * by force type, then one extremum. Each level takes a maximum seeded with 0, so missing or empty
 * data gives 0. ExtremumLoad instead groups results the caller supplies, by element.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Enum;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Covers;

namespace WelveTia.Services.EdgeConnectionReactions
{
	public class ForceEdgeConnectionManager : IForceEdgeConnectionManager
	{
		/// <summary>
		/// Source of load combinations and dimension results; both repository queries in this class
		/// go through it.
		/// </summary>
		private readonly IUnitOfWork unitOfWork;
		/// <summary>
		/// Supplies the shell elements on a plane, optionally limited to one storey.
		/// </summary>
		private readonly IElementJoinedMarkService elementJoinedMarkService;


		public ForceEdgeConnectionManager(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
		{
			this.unitOfWork = unitOfWork;
			this.elementJoinedMarkService = elementJoinedMarkService;
		}

		public double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Common.Geometry.Plane plane)
		{
			var shellElements = elementJoinedMarkService.GetShellElements(plane);
			return ExtremumLoadOnElements(forceType, extremumType, shellElements.Select(x => x.Element.Guid));
		}

		public double ExtremumLoadOnPlane(ForceType forceType, ExtremumType extremumType, Common.Geometry.Plane plane, Guid storeyGuid)
		{
			var shellElements = elementJoinedMarkService.GetShellElements(plane, storeyGuid);
			return ExtremumLoadOnElements(forceType, extremumType, shellElements.Select(x => x.Element.Guid));
		}

		public double ExtremumLoadOnElements(ForceType forceType, ExtremumType extremumType, IEnumerable<Guid> elementGuids)
		{
			// The appended 0 keeps Max from throwing when no guids are given and floors the result
			// at 0.
			return elementGuids.Select(elementGuid => ExtremumLoadOnElement(forceType, extremumType, elementGuid))
				.Concat(new double[] { 0 }).Max();
		}

		public double ExtremumLoadOnElement(ForceType forceType, ExtremumType extremumType, Guid elementGuid)
		{
			// Scans every load combination in the repository for this one element, so the work
			// grows with elements times combinations; no combinations gives 0.
			return unitOfWork.LoadCombinationRepository.GetAll().Select(loadCombination =>
					ExtremumLoadOnElementInLoadCombination(forceType, extremumType, elementGuid, loadCombination.Guid))
				.Concat(new double[] { 0 }).Max();
		}

		public IList<IMaximumLoad> ExtremumLoad(ForceType forceType, ExtremumType extremumType,
			IList<IDimensionResult> result)
		{
			var maximumLoads = new List<IMaximumLoad>();
			// Empty input returns an empty list before First would throw.
			if (!result.Any()) return maximumLoads;

			// Sorting puts each element's results next to each other so one pass can split them
			// into groups; OrderBy is stable, so the input order is kept within an element.
			List<IDimensionResult> orderedResults = result.OrderBy(x => x.ElementGuid).ToList();

			IDimensionResult firstResult = orderedResults.First();
			var maximumLoad = new MaximumLoad
			{
				ElementGuid = firstResult.ElementGuid,
				LineIndex = firstResult.LineIndex,
				LoadCombinationGuid = firstResult.LoadCombinationGuid,
				Maximum = GetLineDistributionExtremum(extremumType, GetForce(forceType, firstResult))
			};

			Guid elementGuid = firstResult.ElementGuid;
			// A new guid closes the current group; otherwise only a strictly larger extremum
			// replaces Maximum and its load combination, so ties keep the earlier one. Example:
			// extremums 3 (lc1), 5 (lc2), 5 (lc3) for one element give Maximum 5 with lc2.
			foreach (IDimensionResult dimensionResult in orderedResults.Skip(1))
			{
				if (elementGuid != dimensionResult.ElementGuid)
				{
					maximumLoads.Add(maximumLoad);
					maximumLoad = new MaximumLoad
					{
						ElementGuid = dimensionResult.ElementGuid,
						LineIndex = dimensionResult.LineIndex,
						LoadCombinationGuid = dimensionResult.LoadCombinationGuid,
						Maximum = GetLineDistributionExtremum(extremumType, GetForce(forceType, dimensionResult))
					};
					elementGuid = dimensionResult.ElementGuid;
				}
				else
				{
					double force = GetLineDistributionExtremum(extremumType, GetForce(forceType, dimensionResult));
					if (maximumLoad.Maximum < force)
					{
						maximumLoad.Maximum = force;
						maximumLoad.LoadCombinationGuid = dimensionResult.LoadCombinationGuid;
					}
					elementGuid = dimensionResult.ElementGuid;
				}
			}
			// The last group is never closed inside the loop, so it is added here; the list holds
			// one entry per distinct element, in guid order.
			maximumLoads.Add(maximumLoad);
			return maximumLoads;
		}

		public double ExtremumLoadOnElementInLoadCombination(ForceType forceType,
			ExtremumType extremumType,
			Guid elementGuid,
			Guid loadCombinationGuid)
		{

			IEnumerable<IDimensionResult> dimensionResults =
				unitOfWork.DimensionResultRepository.GetDimensionResults(loadCombinationGuid, elementGuid);

			// A null set of results counts as no load rather than an error.
			if (dimensionResults == null)
			{
				return 0;
			}

            // Each result's distribution is reduced to one extremum and the largest is taken; the
            // 0 seed makes an empty set return 0.
            return dimensionResults
            .Select(dimensionResult => GetForce(forceType, dimensionResult))
            .Select(lineDistribution => GetLineDistributionExtremum(extremumType, lineDistribution))
            .Concat(new double[] { 0 })
				.Max();
		}

		public double ExtremumLoadOnElementInLoadCombination(ForceType forceType,
			ExtremumType extremumType,
			Guid elementGuid,
			int lineIndex,
			Guid loadCombinationGuid)
		{
			IDimensionResult dimensionResult =
				unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);

			if (dimensionResult == null)
			{
				return 0;
			}

			IEnumerable<ILineDistribution> lineDistribution = GetForce(forceType, dimensionResult);

			return GetLineDistributionExtremum(extremumType, lineDistribution);
		}

		public IEnumerable<ILineDistribution> GetForce(ForceType forceType, IDimensionResult dimensionResult)
		{
			// Any value outside the six force and moment components throws
			// ArgumentOutOfRangeException.
			return forceType switch
			{
				ForceType.ForceX => dimensionResult.ForceDistribution.X,
				ForceType.ForceY => dimensionResult.ForceDistribution.Y,
				ForceType.ForceZ => dimensionResult.ForceDistribution.Z,
				ForceType.MomentX => dimensionResult.MomentDistribution.X,
				ForceType.MomentY => dimensionResult.MomentDistribution.Y,
				ForceType.MomentZ => dimensionResult.MomentDistribution.Z,
				_ => throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null)
			};
		}

		public double GetDimensionLoadExtremum(ForceType forceType,
			ExtremumType extremumType,
			IDimensionResult dimensionResult)
		{
			IEnumerable<ILineDistribution> lineDistribution = GetForce(forceType, dimensionResult);

			return GetLineDistributionExtremum(extremumType, lineDistribution);
		}

		public double GetLineDistributionExtremum(ExtremumType extremumType, IEnumerable<ILineDistribution> distribution)
		{
			// No branch returns a negative value: Maximum turns a negative peak into 0, and
			// Minimum returns the magnitude of the most negative value or 0 when none is negative.
			// Example: minima -4 and 2 give 4; maxima -3 and -1 give 0.
			return extremumType switch
			{
				ExtremumType.MaximumAbsolute => MaximumAbsoluteForce(distribution),
				ExtremumType.Maximum => MaximumForce(distribution) is not < 0 and var nMaximumForce ? nMaximumForce : 0,
				ExtremumType.Minimum => MinimumForce(distribution) is not > 0 and var minimumForce ? Math.Abs(minimumForce) : 0,
				_ => throw new ArgumentOutOfRangeException(nameof(extremumType), extremumType, null)
			};
		}

		private static double MaximumAbsoluteForce(IEnumerable<ILineDistribution> distribution)
		{
			if (distribution == null)
			{
				return 0;
			}
			// The prepended zero keeps Max from throwing on an empty sequence; an empty but
			// non-null distribution therefore returns 0.
			return distribution.Select(lineDistribution => lineDistribution.GetAbsoluteMaximum()).Prepend(0)
				.Max();
		}

		private static double MaximumForce(IEnumerable<ILineDistribution> distribution)
		{
			if (distribution == null)
			{
				return 0;
			}
			// The double.MinValue seed makes an empty distribution return a negative value, which
			// the Maximum branch then turns into 0.
			return distribution.Select(lineDistribution => lineDistribution.GetMaximum()).Prepend(double.MinValue).Max();
		}

		private static double MinimumForce(IEnumerable<ILineDistribution> distribution)
		{
			// A null distribution gives 0; an empty one gives double.MaxValue, which the Minimum
			// branch turns into 0.
			return distribution?.Select(lineDistribution => lineDistribution.GetMinimum()).Prepend(double.MaxValue)
				.Min() ?? 0;
		}
	}
}
