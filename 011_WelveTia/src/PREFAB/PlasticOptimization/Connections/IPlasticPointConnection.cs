/*
 * A point connection in the plastic model: it adds itself to equilibrium constraints (which must
 * not be null), receives its truss variables, and reports its location and its forces for each
 * load combination Guid.
 */
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Utilization.Constraints;
using PREFAB.PlasticOptimization.Utilization.Variables.Truss;
using System;

namespace PREFAB.PlasticOptimization.Connections
{
    public interface IPlasticPointConnection
    {
        void AddToForceConstraint([NotNull] EquilibriumConstraints equilibriumConstraints);

        Forces3D GetForces(Guid loadCombinationGuid);

        void SetVariables(PlasticPointVariableCollection trussVariables);

        Point3D GetLocation();
    }
}
