/*
 * Checks whether groups of connected shells are in static equilibrium for each load combination.
 * Input stores the bundled element, load and combination information, and subclasses then build
 * the combination contexts and the shell lookup once. Each subclass decides how shells are grouped
 * and calls GetConnectedShellsError for each group. For a group, forces and moments about the
 * centre of its bounding box are summed from self weight and all weighted load cases, tested
 * against the reaction load case alone, and the result is recorded per combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Element;
using Domain.Services.Equilibrium;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;

namespace PREFAB.Services.Equilibrium
{
    public abstract class EquilibriumControlBase : IElementEquilibriumControl
    {
        /// <summary>
        /// These are absolute thresholds: a resultant force or moment shorter than these counts as
        /// balanced without looking at the reaction.
        /// </summary>
        private const double ForceLimit = 0.1;
        private const double MomentLimit = 5;

        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationManager loadCombinationManager;
        protected ElementEquilibriumInformation EquilibriumInformation { get; private set; }

        protected EquilibriumControlBase(IUnitOfWork unitOfWork, ILoadCombinationManager loadCombinationManager)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationManager = loadCombinationManager;
        }

        public IElementEquilibriumControl Input(ElementEquilibriumInformation equilibriumInformation)
        {
            EquilibriumInformation = equilibriumInformation;

            return this;
        }

        public abstract List<LoadCombinationError> LoadCombinationEquilibriumInformation();

        protected List<LoadCombinationContext> GetLoadCombinationContexts()
        {
            var loadCombinationContexts = new List<LoadCombinationContext>();

            foreach (var loadCombination in EquilibriumInformation.GetLoadCombinations())
            {
                // ToDictionary throws if the repository returns the same load case twice for one
                // combination.
                var loadCaseCoefficients = unitOfWork.LoadCombinationLoadCaseRepository
                    .GetAllLoadCasesInLoadCombination(loadCombination.Guid).ToDictionary(x => x.LoadCase, x => x.Coefficient);

                // The reaction load case is added with coefficient 1 when it is absent, so it is
                // always included in the summed result below. That resultant therefore contains
                // the reactions and should be close to zero when loads and reactions balance.
                var reactionLoadCaseGuid = loadCombination.ConvertToUniqueGuidReactionLoadCase();
                if (!loadCaseCoefficients.ContainsKey(reactionLoadCaseGuid))
                {
                    loadCaseCoefficients.Add(reactionLoadCaseGuid, 1);
                }

                loadCombinationContexts.Add(new LoadCombinationContext
                {
                    LoadCombinationGuid = loadCombination.Guid,
                    ReactionLoadCaseGuid = reactionLoadCaseGuid,
                    SelfWeightPartialCoefficient = loadCombinationManager.GetSelfWeightPartialCoefficient(loadCombination.Guid),
                    LoadCaseCoefficients = loadCaseCoefficients
                });
            }

            return loadCombinationContexts;
        }

        protected Dictionary<Guid, IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> GetShellDictionary()
        {
            // Throws if two elements share an element Guid.
            return EquilibriumInformation.GetElements().ToDictionary(x => x.Element.Guid, x => x);
        }

        protected LoadCombinationError GetConnectedShellsError(
            List<Guid> connectedShellGuids,
            Dictionary<Guid, IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shellDictionary,
            List<LoadCombinationContext> loadCombinationContexts)
        {
            var loadCombinationError = new LoadCombinationError(connectedShellGuids);

            // Guids with no matching element are left out of the sums but stay listed in the
            // returned error.
            var connectedShells = connectedShellGuids.Where(shellDictionary.ContainsKey).Select(shellGuid => shellDictionary[shellGuid])
                .ToList();

            // With no known shells, the error is returned without any per-combination entries.
            if (!connectedShells.Any())
            {
                return loadCombinationError;
            }

            // One centre is used for all shells and combinations, so that their moments can be
            // added together.
            var momentCenter = new BoundingBox3D(connectedShells).GetCenter();

            foreach (var loadCombinationContext in loadCombinationContexts)
            {
                var loadCombinationResult = new Forces3D();
                var reaction = new Forces3D();

                foreach (var connectedShell in connectedShells)
                {
                    loadCombinationResult.Add(GetSelfWeight(connectedShell, loadCombinationContext.SelfWeightPartialCoefficient,
                        momentCenter));
                    foreach (var loadId in loadCombinationContext.LoadCaseCoefficients)
                    {
                        loadCombinationResult.Add(EquilibriumInformation.LoadCombinationLoadCase(loadId.Key, loadId.Value,
                            momentCenter, connectedShell.Element.Guid));
                    }

                    // The reaction is summed separately at coefficient 1 and is used only as the
                    // scale for the relative test in IsInEquilibrium.
                    reaction.Add(EquilibriumInformation.LoadCombinationLoadCase(loadCombinationContext.ReactionLoadCaseGuid, 1, momentCenter,
                        connectedShell.Element.Guid));
                }

                loadCombinationError.Add(loadCombinationContext.LoadCombinationGuid, loadCombinationResult,
                    IsInEquilibrium(loadCombinationResult, reaction));
            }

            return loadCombinationError;
        }

        protected static Forces3D GetSelfWeight(IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark> shell, double selfWeightPartialCoefficient,
            Point3D momentAround)
        {
            // Self weight is modelled as a downward point load at the centre of gravity; for
            // example, a weight of 20 with coefficient 1.2 gives a force of 24 along -z.
            var deadLoad = new PointLoad
            {
                Placement = shell.GetCenterOfGravity(), AssignedToElementGuid = shell.Element.Guid, Direction = new Point3D(0, 0, -1),
                LoadType = LoadType.Force, Value = shell.GetWeight() * selfWeightPartialCoefficient
            };

            return new Forces3D(deadLoad.GetResultantVector(), deadLoad.GetMomentAroundPoint(momentAround));
        }

        protected static bool IsInEquilibrium(Forces3D equilibrium, Forces3D reaction)
        {
            // The force is tested first, and the moment is tested only when the force passes.
            if (!IsValid(equilibrium.Force, reaction.Force, ForceLimit))
            {
                return false;
            }

            return IsValid(equilibrium.Moment, reaction.Moment, MomentLimit);
        }

        /// <summary>
        /// Example: a force length of 3 against a reaction length of 400 is above 0.1 and not above
        /// 10, and 3 &lt; 4, so it passes. A force length of 12 always fails. The cutoff of 10
        /// applies only when the limit is below 5, so it covers ForceLimit but not MomentLimit: a
        /// moment of 12 against a reaction of 2000 passes because 12 &lt; 20.
        /// </summary>
        private static bool IsValid(Point3D inputOff, Point3D reaction, double defaultLimit)
        {
            var inputLength = inputOff.GetLength();

            if (inputLength < defaultLimit)
            {
                return true;
            }

            if (inputLength > 10 && defaultLimit < 5)
            {
                return false;
            }

            return inputLength < reaction.GetLength() * 0.01;
        }
    }

    /// <summary>
    /// Per-combination data gathered once and reused for every shell group. LoadCaseCoefficients
    /// always includes the reaction load case.
    /// </summary>
    public class LoadCombinationContext
    {
        public Guid LoadCombinationGuid { get; set; }
        public Guid ReactionLoadCaseGuid { get; set; }
        public double SelfWeightPartialCoefficient { get; set; }
        public Dictionary<Guid, double> LoadCaseCoefficients { get; set; }
    }
}
