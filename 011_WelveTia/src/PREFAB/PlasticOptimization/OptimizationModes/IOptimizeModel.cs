namespace PREFAB.PlasticOptimization.OptimizationModes
{
  /// <summary>
  /// One way of running the optimisation; each mode decides which part of the model is solved.
  /// </summary>
  public interface IOptimizeModel
    {
        /// <summary>
        /// Optimizes the input model.
        /// </summary>
        void Optimize();
    }
}
