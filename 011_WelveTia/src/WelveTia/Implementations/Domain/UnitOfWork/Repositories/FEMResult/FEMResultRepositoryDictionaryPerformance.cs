/*
 * Indexes FEM results two ways at once, by the element they belong to and by their load
 * combination, each key leading to a list of results. Add puts a result into both indexes and
 * Remove takes it out of both, so the two stay in step only when every change goes through these
 * methods. A key whose list becomes empty after removals stays in the dictionary with an empty
 * list. Clear empties both indexes together.
 */
using Domain.Models.Dimension.FEMResult;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.FEMResult
{
	public class FEMResultRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<IFEMResult>
	{
		public void Add(IFEMResult load)
		{

			// The element key gets a new one-item list on first sight; later results for the same
			// element are appended. Adding the same result twice lists it twice.
			if (ElementGuidResults.ContainsKey(load.ElementGuid))
			{
				ElementGuidResults[load.ElementGuid].Add(load);
			}
			else
			{
				ElementGuidResults.Add(load.ElementGuid, new List<IFEMResult> { load });
			}

			if (LoadCombinationGuidResults.ContainsKey(load.LoadCombinationGuid))
			{
				LoadCombinationGuidResults[load.LoadCombinationGuid].Add(load);
			}
			else
			{
				LoadCombinationGuidResults.Add(load.LoadCombinationGuid, new List<IFEMResult> { load });
			}

		}

		public void Remove(IFEMResult load)
		{
			if (ElementGuidResults.ContainsKey(load.ElementGuid))
			{
				// List.Remove drops only the first entry equal to the given result, so a result
				// that was added twice keeps one copy.
				ElementGuidResults[load.ElementGuid].Remove(load);
			}

			if (LoadCombinationGuidResults.ContainsKey(load.LoadCombinationGuid))
			{
				LoadCombinationGuidResults[load.LoadCombinationGuid].Remove(load);
			}
		}

		public void Clear()
		{
			ElementGuidResults.Clear();
			LoadCombinationGuidResults.Clear();
		}

		public readonly Dictionary<Guid, List<IFEMResult>> ElementGuidResults = new Dictionary<Guid, List<IFEMResult>>();
		public readonly Dictionary<Guid, List<IFEMResult>> LoadCombinationGuidResults = new Dictionary<Guid, List<IFEMResult>>();
	}
}
