/*
 * Progress callbacks for adding an estimation, starting an iteration and finishing.
 */
namespace PREFAB.PlasticOptimization.Dialog
{
    public interface IPlasticDialogOptimizationProgress
    {
        void AddProgressEstimation();
        void StartIteration();
        void FinishProgress();
    }
}
