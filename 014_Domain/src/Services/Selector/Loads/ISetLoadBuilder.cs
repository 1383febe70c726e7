/*
 * Takes a load combination Guid and returns IBuildingSelector, so the chain goes back to the root
 * selector.
 */
using Common.InversionOfControl.FluentAPI;
using System;

namespace Domain.Services.Selector.Loads
{
    public interface ISetLoadBuilder : IFluentInterface
    {
        IBuildingSelector LoadCombination(Guid loadCombinationGuid);
    }
}
