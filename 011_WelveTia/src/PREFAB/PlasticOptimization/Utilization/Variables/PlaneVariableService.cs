/*
 * Gives each plane one solver variable bounded to 0–100 and counts how often each one is
 * requested. Constraint builders get a plane's variable through the GetVariable overloads. Once
 * all requests are made, SetCoefficients adds each used variable to the objective, weighted by its
 * share of all requests, so planes requested more often weigh more.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Google.OrTools.LinearSolver;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;


using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Variables
{
    public class PlaneVariableService
    {
        private readonly Solver solver;
        private readonly IList<Plane> planes;
        /// <summary>
        /// Request count per plane, at the same index as in planes and planeVariables.
        /// </summary>
        private readonly IList<double> coefficients = new List<double>();
        private readonly IList<Variable> planeVariables = new List<Variable>();

        public PlaneVariableService(Solver solver,IEnumerable<Plane> planes)
        {
            this.solver = solver;
            this.planes = planes.ToList();
            for (int i = 0; i < this.planes.Count; i++)
            {
                coefficients.Add(0);
            }
            DefineVariables();
        }

        /// <summary>
        /// Returns null, and counts nothing, when the element lies on none of the planes.
        /// </summary>
        public Variable GetVariable(IPlasticElement plasticElement)
        {
            var index = GetPlaneIndex(plasticElement);
            if (index < 0)
                return null;

            coefficients[index]++;
            return planeVariables[index];
        }

        /// <summary>
        /// The first plane the element lies on wins, so an element on two planes is counted for the
        /// earlier one only.
        /// </summary>
        public int GetPlaneIndex(IPlasticElement plasticElement)
        {
            var index = 0;

            foreach (var plane in planes.Select(x=>x.GetPlane()))
            {
                if (plasticElement.IsOnPlane(plane))
                {
                    return index;
                }
                index++;
            }

            return -1;
        }
        /// <summary>
        /// The index from IsOnPlaneIndex is used directly, so the point must lie on one of the
        /// planes; the line and plane overloads below work the same way.
        /// </summary>
        public Variable GetVariable(Point3D point)
        {
            var index = planes.IsOnPlaneIndex(point);

            coefficients[index]++;
            return planeVariables[index];
        }

        public Variable GetVariable(Line3D line)
        {
            var index = planes.IsOnPlaneIndex(line);

            coefficients[index]++;
            return planeVariables[index];
        }

        public Variable GetVariable(Plane plane)
        {
            var index = planes.IsOnPlaneIndex(plane);

            coefficients[index]++;
            return planeVariables[index];
        }

        /// <summary>
        /// Each weight is the plane's count divided by the total. Counts 3, 1 and 0 give 0.75 and
        /// 0.25, and the unused plane gets no coefficient. With no requests at all every count is
        /// zero, so nothing is set.
        /// </summary>
        public void SetCoefficients()
        {
            var sum = coefficients.Sum();


            for (var i = 0; i < planes.Count; i++)
            {
                if (coefficients[i] == 0)
                    continue;

                var variable = planeVariables[i];
                solver.Objective().SetCoefficient(variable, coefficients[i] / sum);
            }
        }


        private void DefineVariables()
        {
            for (var i = 0; i < planes.Count; i++)
            {
                // A fresh Guid gives each variable a distinct name.
                var variable = solver.MakeNumVar(0, 100, Guid.NewGuid().ToString());
                planeVariables.Add(variable);
            }
        }
    }
}
