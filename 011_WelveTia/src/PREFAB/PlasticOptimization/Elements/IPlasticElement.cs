using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.LoadCombination;
using Google.OrTools.LinearSolver;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Connections;
using System;
using System.Collections.Generic;

namespace PREFAB.PlasticOptimization.Elements
{
  /// <summary>
  /// A plastic element taking part in the optimisation; its box extension gives the spatial extent
  /// used when elements are searched.
  /// </summary>
  public interface IPlasticElement : IBox3DExtension
  {
    IEnumerable<PlasticPointConnection> GetPointConnections();

    /// <summary>
    /// The solver must not be null; all variables and constraints of the element are created in
    /// this solver, so it has to be set before load combinations or constraints.
    /// </summary>
    void SetSolver([NotNull] Solver linearSolver);
    /// <summary>
    /// The id is assigned from outside so elements can be told apart within one optimisation run.
    /// </summary>
    void SetId(int elementId);
    Guid GetStoreyGuid();
    /// <summary>
    /// Applies one load combination with the given self-weight factor; the slack list must not be
    /// null, and slacks for utilisation are collected in it across elements.
    /// </summary>
    void SetLoadCombination(ILoadCombination loadCombination, double gammaSelfWeight, [NotNull] List<Variable> utilizationSlacks);

    /// <summary>
    /// Check if the 3D-Court is on the plane.
    /// If it is on the plane, you should not check it with an equilibrium equation.
    /// This is because it is on the same plane like the truss, and this just makes the algorithm worse.
    /// </summary>
    /// <param name="plane">Plane to check if the element is located on.</param>
    /// <returns>Return true, when the element is located on the plane.</returns>
    bool IsOnPlane(Plane plane);

    /// <summary>
    /// Collects error text of the element after solving, so problems can be reported without
    /// throwing.
    /// </summary>
    string GetErrors();
    
    /// <summary>
    /// Builds the equilibrium equations from the variables already created, so it is called after
    /// the solver and load combination are set.
    /// </summary>
    void SetEquilibriumConstraints();
  }
}
