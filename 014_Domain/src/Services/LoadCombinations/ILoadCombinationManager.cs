/*
 * Declares load combination queries on load cases, self-weight factors and equilibrium. The
 * dictionary-returning members answer in bulk, keyed by Guid, while IsLoadCombinationInEquilibrium
 * answers for one combination.
 */
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCombination;
using System;
using System.Collections.Generic;

namespace Domain.Services.LoadCombinations
{
	public interface ILoadCombinationManager
	{
		IEnumerable<ILoadCase> GetAllLoadCasesInLoadCombination(Guid loadCombinationGuid);
		double GetSelfWeightPartialCoefficient(
			Guid loadCombinationGuid
		);
		bool IsMultipleLoadCasesWithSelfWeightInAnyLoadCombinations();
		Dictionary<Guid, Forces3D> GetEquilibriumForces();
		Dictionary<Guid, bool> IsLoadCombinationsInEquilibrium();
		Dictionary<Guid, Forces3D> PercentDifference();
		bool IsLoadCombinationInEquilibrium(
			Guid loadCombinationGuid
		);
	}
}
