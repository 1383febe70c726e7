  /*
   * Pairs positive and negative OR-Tools solver variables for one direction; AddToConstraint
   * returns the instance so calls chain.
   */
  using Google.OrTools.LinearSolver;

namespace PREFAB.PlasticOptimization.Utilization.Variables.Edge
{
  public interface IEdgeDirectionVariables
  {
    Variable GetSumPositive();
    Variable GetSumNegative();

    IEdgeDirectionVariables AddToConstraint(Constraint constraint, double coefficient);

    double GetResultant();
    bool Error();
  }
}
