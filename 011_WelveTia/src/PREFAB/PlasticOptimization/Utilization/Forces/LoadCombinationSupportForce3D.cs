/*
 * Pairs a Forces3D with the load combination it belongs to and hands back its force, moment and
 * combination Guid as stored. No scaling, summing or lookup happens here.
 */
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using System;

namespace PREFAB.PlasticOptimization.Utilization.Forces{
    public class LoadCombinationSupportForce3D{

        private readonly Forces3D forces;

        private readonly Guid loadCombinationGuid;

        public LoadCombinationSupportForce3D(Forces3D forces, Guid loadCombinationGuid){
            this.forces = forces;
            this.loadCombinationGuid = loadCombinationGuid;
        }

        public Guid GetLoadCombinationGuid(){
            return this.loadCombinationGuid;
        }

        public Point3D GetForce(){
            return this.forces.Force;
        }

        public Point3D GetMoment(){
            return this.forces.Moment;
        }

    }
}
