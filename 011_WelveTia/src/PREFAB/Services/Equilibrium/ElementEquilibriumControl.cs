/*
 * Checks equilibrium element by element: for every element and every load combination, it sums the
 * factored self weight and load case forces at the element's centre of gravity and compares them
 * with the reaction load case. Each element gets one LoadCombinationError, and each combination
 * adds one entry to it, holding the summed forces and the result of IsInEquilibrium.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Loads;
using Domain.Services.Equilibrium;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;

namespace PREFAB.Services.Equilibrium
{
    public class ElementEquilibriumControl : EquilibriumControlBase
    {
        public ElementEquilibriumControl(IUnitOfWork unitOfWork, ILoadCombinationManager loadCombinationManager) :
            base(unitOfWork, loadCombinationManager)
        {
        }

        public override List<LoadCombinationError> LoadCombinationEquilibriumInformation()
        {
            var loadCombinationEquilibriumInformation = new List<LoadCombinationError>();
            var loadCombinationContexts = GetLoadCombinationContexts();

            foreach (var elementDefinition in EquilibriumInformation.GetElements())
            {
                var elementGuid = elementDefinition.Element.Guid;
                var elementCenter = elementDefinition.GetCenterOfGravity();
                var weight = elementDefinition.GetWeight();

                // The error object goes into the result list before it is filled, so every element
                // appears in the result even when there are no load combination contexts.
                var errorLoadCombination = new LoadCombinationError(elementGuid);
                loadCombinationEquilibriumInformation.Add(errorLoadCombination);

                foreach (var context in loadCombinationContexts)
                {
                    // Self weight acts straight down, with a zero second vector; weight 10 and a
                    // partial coefficient of 1.35 give a force of (0, 0, -13.5).
                    var selfWeightForces =
                        new Forces3D(
                            new Common.Geometry.Point3D(0, 0, -weight * context.SelfWeightPartialCoefficient),
                            new Common.Geometry.Point3D());
                    foreach (var coefficientForces in context.LoadCaseCoefficients)
                    {
                        selfWeightForces.Add(EquilibriumInformation.LoadCombinationLoadCase(coefficientForces.Key,
                            coefficientForces.Value,
                            elementCenter, elementGuid));
                    }

                    // The reaction load case is taken with factor 1, unscaled, at the same centre
                    // as the applied loads so that the two are comparable.
                    var reactionForces = EquilibriumInformation.LoadCombinationLoadCase(
                        context.ReactionLoadCaseGuid, 1, elementCenter, elementGuid);

                    errorLoadCombination.Add(context.LoadCombinationGuid, selfWeightForces,
                        IsInEquilibrium(selfWeightForces, reactionForces));
                }
            }

            return loadCombinationEquilibriumInformation;
        }
    }
}
