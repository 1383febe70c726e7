/*
 * Edge force with tension and compression in Y and Z, plus shear, state flags and friction.
 */
namespace PREFAB.PlasticOptimization.Utilization
{
  public interface IEdgeForce3D
  {
    double GetYTension();

    double GetYCompression();

    double GetZTension();

    double GetZCompression();

    double GetShear();

    bool IsDetachedTensionY();

    bool IsDetachedTensionZ();

    bool IsPureShear();

    bool IsFree();

    double GetFrictionCoefficient();
  }
}
