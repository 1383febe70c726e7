namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
	/// <summary>
	/// Starts a new time estimate under an identifier that later calls use.
	/// </summary>
	public interface INewProgressEstimationBuilder
	{
		IProgressObjectSizeBuilder AddNewTimeEstimates(string identifier);
	}
}
