/*
 * Input takes an ElementEquilibriumInformation and returns the control for chaining;
 * LoadCombinationEquilibriumInformation then yields a list of LoadCombinationError.
 */
using System.Collections.Generic;

namespace Domain.Services.Equilibrium
{
    public interface IElementEquilibriumControl
    {
        List<LoadCombinationError> LoadCombinationEquilibriumInformation();
        IElementEquilibriumControl Input(ElementEquilibriumInformation equilibriumInformation);
    }
}
