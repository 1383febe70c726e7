/*
 * Holds an ultimate set and an other set of edge-force limits, from which callers choose per load
 * combination.
 */
namespace PREFAB.PlasticOptimization.Utilization.MaterialLimit{
    public class PlasticMaterial2D{

        private readonly IEdgeForce2D ultimate;
        private readonly IEdgeForce2D other;

        /// <summary>
        /// Without arguments both sets get the LoadCombinationPlasticMaterial2D defaults of 10^8.
        /// </summary>
        public PlasticMaterial2D(){
            this.other = new LoadCombinationPlasticMaterial2D();
            this.ultimate = new LoadCombinationPlasticMaterial2D();
        }

        public PlasticMaterial2D(IEdgeForce2D ultimate, IEdgeForce2D other){
            this.ultimate = ultimate;
            this.other = other;
        }

        public IEdgeForce2D GetUltimate(){
            return this.ultimate;
        }

        public IEdgeForce2D GetOther(){
            return this.other;
        }
    }
}
