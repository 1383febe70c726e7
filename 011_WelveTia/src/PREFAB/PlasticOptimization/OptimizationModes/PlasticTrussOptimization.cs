/*
 * Holds an OR-Tools linear solver, a set of plastic elements and a map from Guid to lists of
 * solver variables. GetAll returns that map itself rather than a copy, so any changes a caller
 * makes to it are also seen by this instance.
 */
using System;
using System.Collections.Generic;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Geometry.Builder;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using Google.OrTools.LinearSolver;
using PREFAB.PlasticOptimization.Connections;
using PREFAB.PlasticOptimization.Elements;
using WelveTia.Services;

namespace PREFAB.PlasticOptimization.OptimizationModes
{
    public class PlasticTrussOptimization
    {
        private readonly Solver solver;
        private readonly PlasticElements elements;
        /// <summary>
        /// Initialised when declared, so GetAll never returns null.
        /// </summary>
        private readonly Dictionary<Guid, List<Variable>> otherShellVariables = new Dictionary<Guid, List<Variable>>();

        public PlasticTrussOptimization(Solver solver, PlasticElements elements)
        {
            this.solver = solver;
            this.elements = elements;
        }
        public Dictionary<Guid, Variable> GetSlacks(bool isFullModel)
        {
            throw new Exception();
        }
        public Dictionary<Guid, List<Variable>> GetAll()
        {
            return otherShellVariables;
        }
    }
}
