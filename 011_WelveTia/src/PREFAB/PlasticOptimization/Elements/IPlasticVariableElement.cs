/*
 * Exposes the plastic optimization variables an element holds; the result is marked as never null.
 */
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Utilization.Variables;
using System.Collections.Generic;

namespace PREFAB.PlasticOptimization.Elements
{
    public interface IPlasticVariableElement
    {
        [NotNull]
        IEnumerable<PlasticVariable> GetVariables();
    }
}
