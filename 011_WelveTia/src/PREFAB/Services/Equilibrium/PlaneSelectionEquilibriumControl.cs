/*
 * Groups shells for the equilibrium check by plane. For every unique plane among the elements, the
 * shells on that plane are split into connected groups, and each group gets its own
 * LoadCombinationError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Services.Equilibrium;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.Services.Equilibrium
{
    [UsedImplicitly]
    public class PlaneSelectionEquilibriumControl : EquilibriumControlBase
    {
        private readonly IndependentShells independentShells;

        public PlaneSelectionEquilibriumControl(IUnitOfWork unitOfWork, ILoadCombinationManager loadCombinationManager,
            IndependentShells independentShells) : base(unitOfWork,loadCombinationManager)
        {
            this.independentShells = independentShells;
        }

        public override List<LoadCombinationError> LoadCombinationEquilibriumInformation()
        {
            var errors = new List<LoadCombinationError>();

            // The contexts and the shell lookup are built once and shared across all planes and
            // groups.
            var loadCombinationContexts = GetLoadCombinationContexts();

            var shellDictionary = GetShellDictionary();

            var shells = EquilibriumInformation.GetElements();

            foreach (var uniquePlane in shells.GetUniquePlanes())
            {
                // Any shell for which IsOnPlane holds on several unique planes is checked once for
                // each of those planes.
                var singlePlane = shells.Where(x => uniquePlane.IsOnPlane(x));
                var uniqueShells = singlePlane.Select(x => x.Element.Guid);

                // Each collection yielded here forms one group, whose shells are summed together
                // around a single moment centre.
                foreach (var connectedShellGuids in independentShells.UnconnectedShell(uniqueShells))
                {
                    errors.Add(GetConnectedShellsError(connectedShellGuids.ToList(), shellDictionary, loadCombinationContexts));
                }
            }

            return errors;
        }
    }
}
