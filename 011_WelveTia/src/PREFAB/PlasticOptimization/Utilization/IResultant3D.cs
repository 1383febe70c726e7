/*
 * Gives a resultant as a Point3D in global coordinates.
 */
using Common.Geometry;

namespace PREFAB.PlasticOptimization.Utilization
{
  public interface IResultant3D
  {
    Point3D GetGlobalResultant();
  }
}
