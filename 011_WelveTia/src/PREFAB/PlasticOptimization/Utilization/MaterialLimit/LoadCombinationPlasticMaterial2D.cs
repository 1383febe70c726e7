/*
 * Stores shear, tension and compression limits as plain values for one limit state, serving both
 * as an IEdgeForce2D and as an INormalForce2D.
 */
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PREFAB.PlasticOptimization.Utilization.MaterialLimit{
    public class LoadCombinationPlasticMaterial2D : IEdgeForce2D, INormalForce2D{
        /// <summary>
        /// Each limit defaults to 10^8, and the parameterless constructor keeps all three at that
        /// value.
        /// </summary>
        private readonly double plasticLimitShear = System.Math.Pow(10, 8);
        private readonly double plasticLimitTension = System.Math.Pow(10, 8);
        private readonly double plasticLimitCompression = System.Math.Pow(10, 8);

        public LoadCombinationPlasticMaterial2D(){ }

        /// <summary>
        /// Values are stored as given, with no sign or range checks.
        /// </summary>
        public LoadCombinationPlasticMaterial2D(double plasticLimitShear, double plasticLimitTension, double plasticLimitCompression){
            this.plasticLimitShear = plasticLimitShear;
            this.plasticLimitTension = plasticLimitTension;
            this.plasticLimitCompression = plasticLimitCompression;
        }

        public double GetTension(){
            return plasticLimitTension;
        }

        public double GetCompression(){
            return plasticLimitCompression;
        }

        public double GetShear(){
            return plasticLimitShear;
        }

    }
}
