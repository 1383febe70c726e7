/*
 * Declares filtered views of the load combinations: by print selection, by calculated status, by
 * both, and per LoadCombinationType, with matching queries for the types present.
 */
using DataStructureDimension.Enums;
using Domain.Models.Dimension.LoadCombination;
using System;
using System.Collections.Generic;

namespace Domain.Services.LoadCombinations
{
	public interface ILoadCombinationService
	{
		IEnumerable<ILoadCombination> GetAllToPrint();
		IEnumerable<ILoadCombination> GetAllCalculated();
		IEnumerable<ILoadCombination> GetAllCalculatedToPrint();
		IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesCalculated();
		IEnumerable<ILoadCombination> GetAllLoadCombinationsToPrintByType(
			LoadCombinationType loadCombinationType
		);
		IEnumerable<ILoadCombination> GetAllLoadCombinationsCalculatedByType(
		LoadCombinationType loadCombinationType
	);
		IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesToPrint();
		IEnumerable<ILoadCombination> GetAllToPrintOrderByType();
		/// <summary>
		/// Same signature as ILoadCombinationManager.GetSelfWeightPartialCoefficient: both take a
		/// combination Guid and return a double.
		/// </summary>
		double GetSelfWeightPartialFactor(
			Guid loadCombinationGuid
		);

		bool AnyCalculatedToPrint();
	}
}
