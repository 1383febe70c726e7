namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
    /// <summary>
    /// Last step of the chain; both methods return the estimation for further use.
    /// </summary>
    public interface IProgressReadingMessage
    {
        /// <summary>
        /// A single message that will be printed after every iteration.
        /// </summary>
        IProgressEstimation ReadingMessage(string messageOnIterationStart);

        /// <summary>
        /// No message will be printed after every iteration staring.
        /// </summary>
        IProgressEstimation AddNoDefaultMessage();
    }
}
