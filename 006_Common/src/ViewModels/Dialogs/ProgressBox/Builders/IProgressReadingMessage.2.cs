namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
	/// <summary>
	/// Sets the message shown at the start of each iteration, or none.
	/// </summary>
	public interface IProgressReadingMessage
	{
		IProgressEstimation ReadingMessage(string messageOnIterationStart);

		IProgressEstimation AddNoDefaultMessage();
	}
}
