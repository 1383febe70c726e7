/*
 * Keeps two lookups for loads of one type: loads of each load case, and loads assigned to each
 * element. Add files every load under its load case and only assigned loads under their element.
 * Remove finds loads by their current keys and drops every entry with the same Guid from both
 * lists. Clear empties both lookups.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads;
using Domain.UnitOfWork;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads
{
	public class LoadRepositoryDictionaryPerformance<T> : IRepositoryDictionaryPerformance<T> where T : IModel, ILoadGeneric<T>
	{
		public void Add(T load)
		{
			// A load is indexed under its element only when it is assigned to one.
			if (load.AssignedToElementGuid != Guid.Empty)
			{
				if (!ElementGuidResults.ContainsKey(load.AssignedToElementGuid))
				{
					ElementGuidResults.Add(load.AssignedToElementGuid, new List<T>());
				}

				ElementGuidResults[load.AssignedToElementGuid].Add(load);
			}

			// Every load is filed by load case, with no check on the load case guid.
			if (!LoadCaseGuidResults.ContainsKey(load.LoadCaseGuid))
			{
				LoadCaseGuidResults.Add(load.LoadCaseGuid, new List<T>());
			}

			LoadCaseGuidResults[load.LoadCaseGuid].Add(load);
		}

		public void Remove(T load)
		{
			// An unassigned load has Guid.Empty, which Add never stores as a key, so this lookup
			// simply finds nothing.
			if (ElementGuidResults.TryGetValue(load.AssignedToElementGuid, out var elementLoads))
			{
				// Matching on Guid rather than reference removes all copies of the load, including
				// any added twice.
				elementLoads.RemoveAll(x => x.Guid == load.Guid);
			}

			if (LoadCaseGuidResults.TryGetValue(load.LoadCaseGuid, out var loadCaseLoads))
			{
				loadCaseLoads.RemoveAll(x => x.Guid == load.Guid);
			}
		}

		public void Clear()
		{
			LoadCaseGuidResults.Clear();
			ElementGuidResults.Clear();
		}

		// gets all loads within an element
		// an element can have 0, 1 or multiple loads
		public readonly Dictionary<Guid, List<T>> ElementGuidResults = new Dictionary<Guid, List<T>>();
		/// <summary>
		/// Each load case guid maps to the loads added under it, in the order they were added.
		/// </summary>
		public readonly Dictionary<Guid, List<T>> LoadCaseGuidResults = new Dictionary<Guid, List<T>>();
	}
}
