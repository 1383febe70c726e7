/*
 * Gathers the line loads and point loads assigned to one shell element and filters them by load
 * combination. SetElement must be called first: it stores the element and fills both load lists
 * from a general repository and a cover repository. Until then the lists and the element are null,
 * so the getters return null or throw. The filtered getters ask the load combination manager for
 * the combination's load cases and keep loads that belong to any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.LoadCase;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Loads;

namespace WelveTia.Print.SingleElement.Shell
{
    public class ShellElementConnectedTo
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Both lists are replaced on each SetElement call, so they always hold the loads of the
        /// last element that was set.
        /// </summary>
        private List<ILineLoad3D> lineLoads;
        private List<IPointLoad> pointLoads;
        private readonly ILoadCombinationManager loadCombinationManager;
        /// <summary>
        /// The field is protected, so derived classes can reach the current element directly.
        /// </summary>
        protected IElementDefinition<ICoverMark> Element;

        public ShellElementConnectedTo(IUnitOfWork unitOfWork, ILoadCombinationManager loadCombinationManager)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationManager = loadCombinationManager;
        }

        public ShellElementConnectedTo SetElement(IElementDefinition<ICoverMark> element)
        {
            this.Element = element;
            Guid guid = element.Element.Guid;
            // Fresh lists drop the previous element's loads. Loads from the two repositories are
            // simply joined, and duplicates are not removed.
            this.lineLoads = new List<ILineLoad3D>(this.unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(guid));
            this.lineLoads.AddRange(this.unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(guid));
            this.pointLoads = new List<IPointLoad>(this.unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(guid));
            this.pointLoads.AddRange(this.unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(guid));
            // Returning this lets a caller chain a getter straight after setting the element.
            return this;
        }

        public IEnumerable<ILineLoad3D> GetLineLoads()
        {
            // The internal list itself is returned, not a copy.
            return this.lineLoads;
        }

        public IElement GetElement()
        {
            return this.Element.Element;
        }

        public IEnumerable<ILineLoad3D> GetLineLoads(Guid loadCombinationGuid)
        {
            IEnumerable<ILoadCase> allLoadCases = this.loadCombinationManager.GetAllLoadCasesInLoadCombination(loadCombinationGuid);
            IEnumerable<Guid> loadCaseGuids = allLoadCases.Select(x => x.Guid);
            // The query is lazy: loads are only tested when the result is enumerated, and it keeps
            // the list that was current at this call.
            return this.lineLoads.Where(x => x.IsInAnyLoadCase(loadCaseGuids));
        }

        public IEnumerable<IPointLoad> GetPointLoads()
        {
            return this.pointLoads;
        }

        public IEnumerable<IPointLoad> GetPointLoads(Guid loadCombinationGuid)
        {
            IEnumerable<Guid> loadCases = this.loadCombinationManager.GetAllLoadCasesInLoadCombination(loadCombinationGuid).Select(x => x.Guid);
            // Like the line-load overload, this returns a lazy filter that keeps point loads
            // belonging to any of the combination's load cases.
            return this.pointLoads.Where(x => x.IsInAnyLoadCase(loadCases));
        }
    }
}
