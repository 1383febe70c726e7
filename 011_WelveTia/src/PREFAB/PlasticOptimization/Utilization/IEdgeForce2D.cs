/*
 * Adds a shear value to the tension and compression of INormalForce2D.
 */
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PREFAB.PlasticOptimization.Utilization
{
  public interface IEdgeForce2D : INormalForce2D
  {
    double GetShear();
  }
}
