/*
 * Checks equilibrium for a custom selection of shells by treating each group of mutually connected
 * shells as one unit rather than checking every element on its own. The GUIDs of the selected
 * elements go to IndependentShells.UnconnectedShell, which returns groups of shells. Each group is
 * passed to the base class's GetConnectedShellsError, together with the shell lookup and load
 * combination contexts fetched once up front, and yields one LoadCombinationError per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Equilibrium;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.Services.Equilibrium
{
    public class CustomSelectionEquilibriumControl : EquilibriumControlBase
    {
        private readonly IndependentShells independentShells;

        public CustomSelectionEquilibriumControl(IUnitOfWork unitOfWork, ILoadCombinationManager loadCombinationManager,
            IndependentShells independentShells) : base(unitOfWork, loadCombinationManager)
        {
            this.independentShells = independentShells;
        }

        public override List<LoadCombinationError> LoadCombinationEquilibriumInformation()
        {
            var loadCombinationEquilibriumInformation = new List<LoadCombinationError>();
            var loadCombinationContexts = GetLoadCombinationContexts();
            var shellDictionary = GetShellDictionary();

            var shellGuids = EquilibriumInformation.GetElements()
                .Select(x => x.Element.Guid);

            // Each item is itself a sequence of shells, so one error entry is produced per group
            // rather than per selected element.
            var unconnectedShells = independentShells.UnconnectedShell(shellGuids);

            foreach (var shell in unconnectedShells)
            {
                loadCombinationEquilibriumInformation.Add(GetConnectedShellsError(shell.ToList(), shellDictionary,
                    loadCombinationContexts));
            }

            return loadCombinationEquilibriumInformation;
        }
    }
}
