/*
 * Holds one load case's force and moment and returns them multiplied by the coefficient of a
 * load-combination entry. An entry that names another load case gets a new default Point3D
 * instead, so callers can pass entries without checking them first.
 */
using Common.Geometry;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads;
using System;

namespace PREFAB.PlasticOptimization.Utilization.Forces{
    public class LoadCaseForce3D{
        private readonly Forces3D forces;
        private readonly Guid loadCaseGuid;

        public LoadCaseForce3D(Forces3D forces, Guid loadCaseGuid){
            this.forces = forces;
            this.loadCaseGuid = loadCaseGuid;
        }

        public Guid GetLoadCaseGuid(){
            return loadCaseGuid;
        }

        public Point3D GetForce(ILoadCombinationLoadCase loadCombinationLoadCase){
            return GetLoadTimesLoadCaseCoefficient(forces.Force, loadCombinationLoadCase);
        }

        public Point3D GetMoment(ILoadCombinationLoadCase loadCombinationLoadCase){
            return GetLoadTimesLoadCaseCoefficient(forces.Moment, loadCombinationLoadCase);
        }

        /// <summary>
        /// Example: coefficient 1.35 on force (2, 0, -4) gives (2.7, 0, -5.4). Scale is applied to
        /// the DeepCopy result rather than to the stored force.
        /// </summary>
        private Point3D GetLoadTimesLoadCaseCoefficient(Point3D force, ILoadCombinationLoadCase loadCombinationLoadCase){
            return loadCombinationLoadCase.LoadCase != loadCaseGuid
                ? new Point3D()
                : force.DeepCopy().Scale(loadCombinationLoadCase.Coefficient);
        }
    }
}
