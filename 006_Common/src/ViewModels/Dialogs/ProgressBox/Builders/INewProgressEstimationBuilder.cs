/*
 * First step of the estimation builder chain: it names a new estimate.
 */
namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
    public interface INewProgressEstimationBuilder
    {
        IProgressObjectSizeBuilder AddNewTimeEstimates(string identifier);
    }
}
