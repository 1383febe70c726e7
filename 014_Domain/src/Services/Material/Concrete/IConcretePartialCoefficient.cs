/*
 * Declares partial coefficients for reinforcement and for concrete compression, returned as
 * doubles. Each can be asked for by concrete material Guid or by an IConcrete object. The
 * reinforcement coefficient can also be keyed by a LoadCombinationType instead of a load
 * combination Guid.
 */
using DataStructureDimension.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Material.Types;
using System;

namespace Domain.Services.Material.Concrete
{
    public interface IConcretePartialCoefficient
    {
        double Reinforcement(Guid concreteMaterialGuid, LoadCombinationType loadCombinationType);
        double Reinforcement(Guid concreteMaterialGuid, Guid loadCombinationGuid);
        double Reinforcement(IConcrete concrete, LoadCombinationType loadCombinationType);
        double Reinforcement(IConcrete concrete, Guid loadCombinationGuid);
        double ConcreteCompression(Guid concreteMaterialGuid, Guid loadCombinationGuid);
        double ConcreteCompression(IConcrete concrete, Guid loadCombinationGuid);
    }
}
