/*
 * Normal force kept as separate tension and compression values.
 */
namespace PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce
{
  public interface INormalForce2D
  {
    double GetTension();
    double GetCompression();
  }
}
