/*
 * Gathers the loads acting on a set of slab elements, checks them for equilibrium under the load
 * combinations calculated in FEM-Design, and reports the load combinations that do not balance.
 * ElementGuidSelection merges several sources into one list each of point, line and surface loads
 * and passes them through the checker's fluent chain. The result is kept in the inEquilibrium
 * field, which Log then reads, so Log is only valid after that assignment. Log walks the elements
 * group by group, writes one error log entry for the unbalanced groups, and returns the guids of
 * the failing combinations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Equilibrium;
using Domain.UnitOfWork;
using WelveTia.StruXML.Results;

namespace PREFAB.PlasticOptimization
{
    public class Equilibrium
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IUnitOfWork unitOfWork;
        private readonly AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter;
        private readonly WallReactionsStruXML wallReactionsStruXML;
        private readonly IEquilibrium equilibrium;
        /// <summary>
        /// Holds the result of the most recent ElementGuidSelection call; each call replaces it,
        /// and Log depends on it being set.
        /// </summary>
        private IAddLoads inEquilibrium;

        public Equilibrium(IElementJoinedMarkService elementJoinedMarkService, IUnitOfWork unitOfWork, AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter, WallReactionsStruXML wallReactionsStruXML, IEquilibrium equilibrium)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.unitOfWork = unitOfWork;
            this.anchorageForceToLineLoadConverter = anchorageForceToLineLoadConverter;
            this.wallReactionsStruXML = wallReactionsStruXML;
            this.equilibrium = equilibrium;
        }

        /// <summary>
        /// Collects every slab element the service returns and runs the check on all of them;
        /// ElementGuidSelection fetches the same slabs again from their guids.
        /// </summary>
        public List<Guid> All()
        {
            var resultsSlab = elementJoinedMarkService.GetSlabElements();
            var elementGuids = resultsSlab.Select(x => x.Element.Guid);
            return ElementGuidSelection(elementGuids);
        }

        public List<Guid> ElementGuidSelection(IEnumerable<Guid> elementGuids)
        {
            var elementGuidList = elementGuids.ToList();
            // Guids that do not match a slab element drop out here, and every load below is
            // fetched only for the remaining resultsSlabGuids.
            var resultsSlab = elementJoinedMarkService.GetSlabElements(elementGuidList).ToList();
            var resultsSlabGuids = resultsSlab.Select(x => x.Element.Guid).ToList();
            var surfaceLoads = unitOfWork.SurfaceLoadRepository.GetLoadsAssignedToElements(resultsSlabGuids).ToList();
            var lineLoads = unitOfWork.LineLoadRepository.GetLoadsAssignedToElements(resultsSlabGuids).ToList();
            // Cover line loads, shell reactions from other planes and vertical anchorage forces
            // all join the ordinary line loads, so the checker receives them as one list.
            lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(resultsSlabGuids));
            lineLoads.AddRange(GetShellReactions(resultsSlab));
            lineLoads.AddRange(GetVerticalAnchoragesForces(resultsSlab));
            var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(resultsSlabGuids).ToList();
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(resultsSlabGuids));
            // Rebar truss weights come from every rebar truss element the service returns, not
            // only those linked to the selected guids.
            pointLoads.AddRange(elementJoinedMarkService.GetRebarTrussElements().SelectMany(x => x.GetWeightToConnectedElements()));
            inEquilibrium = equilibrium.CheckShells(resultsSlab)
                .AddPointLoads(pointLoads)
                .AddLineLoads(lineLoads)
                .AddSurfaceLoads(surfaceLoads)
                .AddLoadCombinations(unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign());

            // The returned list holds load combination guids, not element guids, and is empty when
            // every combination balances; Log also empties resultsSlabGuids as it runs.
            return Log(resultsSlabGuids).ToList();
        }

        private IEnumerable<Guid> Log(List<Guid> elementGuids)
        {
            // A set, so a combination that fails in several element groups appears only once in
            // the result.
            var loadCombinationInError = new HashSet<Guid>();
            var error = new StringBuilder();
            var errorImage = new StringBuilder();

            List<LoadCombinationError> loadCombinationErrors = inEquilibrium.LoadCombinationEquilibriumInformation();
            // If no group has an unbalanced combination, the method returns the empty set and logs
            // nothing.
            if (loadCombinationErrors.All(x => !x.AnyLoadCombinationNotInEquilibrium()))
                return loadCombinationInError;

            // Each pass takes the first remaining guid, finds its group and removes every member
            // of that group, so each group is handled once; e.g. [A, B, C] with groups {A, C} and
            // {B} takes two passes. First throws if no group contains the guid.
            while (elementGuids.Any())
            {
                var elementGuid = elementGuids[0];
                var equilibrium = loadCombinationErrors.First(x => x.ContainsElement(elementGuid));
                var elementsToIteratePlusCurrent = equilibrium.GetElements();
                foreach (var elementToRemove in elementsToIteratePlusCurrent)
                {
                    elementGuids.Remove(elementToRemove);
                }

                if (equilibrium.AnyLoadCombinationNotInEquilibrium())
                {
                    foreach (var elementInError in equilibrium.GetElements())
                    {
                        var element = unitOfWork.ElementRepository.Get(elementInError);
                        error.Append("Element Guid: ").Append(element.Guid).Append(" Name: ").AppendLine(element.Name);
                        errorImage.Append(element.Name).AppendLine(":");
                    }

                    loadCombinationInError.UnionWith(equilibrium.GetLoadCombinationGuidsWithErrors());
                    foreach (var loadCombinationGuid in equilibrium.GetLoadCombinationGuidsWithErrors())
                    {
                        errorImage.AppendLine(unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).Name);
                        var forces3D = equilibrium.GetError(loadCombinationGuid);
                        // Force and moment go into errorImage only when the rounded value is not
                        // zero; a residual that rounds to zero is left out.
                        if (!forces3D.Force.DeepCopy().Round(0).IsZero())
                        {
                            errorImage.Append("Force: ").AppendLine(forces3D.Force.GetStringMessage());
                        }

                        if (!forces3D.Moment.DeepCopy().Round(0).IsZero())
                        {
                            errorImage.Append("Moment: ").AppendLine(forces3D.Moment.GetStringMessage());
                        }

                        // The logged text always includes both force and moment, whatever their
                        // size.
                        error.Append(loadCombinationGuid.ToString()).Append(" ").Append(unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).Name).AppendLine(" Equilibrium:")
                            .Append("Force: ").AppendLine(forces3D.Force.GetStringMessage())
                            .Append("Moment: ").AppendLine(forces3D.Moment.GetStringMessage());
                    }
                }
            }

            // Writes to the logger only if at least one group failed, which the early return above
            // already mostly ensures.
            if (!string.IsNullOrEmpty(error.ToString()))
            {
                IoC.Logger.Error(error.ToString());
            }

            return loadCombinationInError;
        }

        private IEnumerable<ILineLoad3D> GetShellReactions(IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Slabs.ISlabMark>> shellList)
        {
            return wallReactionsStruXML.GetWallReactionsOtherPlanes(shellList);
        }

        private IEnumerable<ILineLoad3D> GetVerticalAnchoragesForces(IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Slabs.ISlabMark>> walls)
        {
            return anchorageForceToLineLoadConverter.GetAllAnchorageForcesConnectedToWalls(walls);
        }
    }
}
