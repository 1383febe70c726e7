/*
 * Looks up elements by mark guid through performanceDictionary, which is registered with the base
 * Repository in the constructor. By element guid it uses the base Get, and it filters GetAll by
 * storey, plane or the stabilizing flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.Plane;
using Domain.Services.Storey;
using Domain.UnitOfWork.Repository;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
	public class ElementRepository : Repository<IElement>, IElementRepository
	{
		private readonly ElementRepositoryDictionaryPerformance performanceDictionary =
			new ElementRepositoryDictionaryPerformance();
		public ElementRepository(IEnumerable<IElement> context) : base(context) { AddPerformanceDictionary(performanceDictionary);
		}
		public IElement GetElementWithMark(Guid markGuid)
		{
			// When no element carries this mark, TryGetValue leaves element at its default, so the
			// method returns null.
			performanceDictionary.ElementMarkGuidResults.TryGetValue(markGuid, out var element);
			return element;
		}
		public IEnumerable<IElement> GetElementsFromMarkGuids(IEnumerable<Guid> markGuids)
		{
			var elements = new List<IElement>();
			// Adds one entry per input mark, null for unknown marks, so the output lines up index
			// by index with the input.
			foreach (var markGuid in markGuids) elements.Add(GetElementWithMark(markGuid));
			return elements;
		}
		public Guid GetMarkGuid(Guid elementGuid) => Get(elementGuid).MarkGuid;
		/// <summary>
		/// Maps each element from the base Get to its MarkGuid, lazily through Select.
		/// </summary>
		public IEnumerable<Guid> GetMarkGuids(IEnumerable<Guid> elementGuids) => Get(elementGuids).Select(x => x.MarkGuid);
		public IEnumerable<IElement> GetAllOnStorey(Guid storeyGuid) =>
			GetAll().Where(element => element.Storey == storeyGuid);
		public IEnumerable<IElement> GetAllOnPlane(Plane plane) => GetAll().GetOnPlane(plane, 7);
		public IEnumerable<IElement> GetAllStabilizingElements() =>
			GetAll().Where(element => element.IsStabilizingElement);
	}
}
