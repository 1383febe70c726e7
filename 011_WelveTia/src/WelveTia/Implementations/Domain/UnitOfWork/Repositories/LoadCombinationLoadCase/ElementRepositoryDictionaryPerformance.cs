/*
 * Maps each mark guid to a single element. The first element added for a mark guid is kept, and
 * later ones with the same guid are ignored. Remove deletes the entry for the element's mark guid
 * even when the stored element is a different instance.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase
{
	public class ElementRepositoryDictionaryPerformance : IRepositoryDictionaryPerformance<IElement>
	{
		public void Add(IElement element)
		{
			if (!ElementMarkGuidResults.ContainsKey(element.MarkGuid))
			{
				ElementMarkGuidResults.Add(element.MarkGuid, element);
			}
		}

		public void Remove(IElement element)
		{
			if (ElementMarkGuidResults.ContainsKey(element.MarkGuid))
			{
				// The key alone decides the removal: any element sharing this MarkGuid removes the
				// stored one.
				ElementMarkGuidResults.Remove(element.MarkGuid);
			}
		}

		public void Clear()
		{
			ElementMarkGuidResults.Clear();
		}

		public readonly Dictionary<Guid, IElement> ElementMarkGuidResults = new Dictionary<Guid, IElement>();
	}
}
