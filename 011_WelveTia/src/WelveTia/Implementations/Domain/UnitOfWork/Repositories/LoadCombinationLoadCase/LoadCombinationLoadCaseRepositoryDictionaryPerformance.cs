/*
 * Groups load-combination/load-case links by the guid of their load combination, so every link of
 * one combination can be read from a single list. Add creates the list on the first link for a
 * combination and appends after that. Remove drops the first equal link. Clear wipes all groups.
 * Emptied lists stay keyed in the dictionary.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase
{
	public class LoadCombinationLoadCaseRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<ILoadCombinationLoadCase>
	{
		public void Add(ILoadCombinationLoadCase load)
		{

			if (LoadCombinationGuidResults.ContainsKey(load.LoadCombination))
			{
				LoadCombinationGuidResults[load.LoadCombination].Add(load);
			}
			else
			{
				LoadCombinationGuidResults.Add(load.LoadCombination, new List<ILoadCombinationLoadCase> { load });
			}

		}

		public void Remove(ILoadCombinationLoadCase load)
		{
			if (LoadCombinationGuidResults.ContainsKey(load.LoadCombination))
			{
				LoadCombinationGuidResults[load.LoadCombination].Remove(load);
			}
		}

		public void Clear()
		{
			LoadCombinationGuidResults.Clear();
		}

		public readonly Dictionary<Guid, List<ILoadCombinationLoadCase>> LoadCombinationGuidResults = new Dictionary<Guid, List<ILoadCombinationLoadCase>>();
	}
}
