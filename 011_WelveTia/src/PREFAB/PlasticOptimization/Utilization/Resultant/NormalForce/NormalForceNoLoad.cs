/*
 * Gives an edge without load zero tension and zero compression capacity.
 */
namespace PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce
{
    public class NormalForceNoLoad : INormalForce2D
    {
        public double GetTension()
        {
            return 0;
        }
        
        public double GetCompression()
        {
            return 0;
        }
    }
}
