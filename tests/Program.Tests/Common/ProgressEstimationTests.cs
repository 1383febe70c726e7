using Common.Implementations.Document;
using Common.ViewModels.Dialogs.ProgressBox;
using Xunit;

namespace Program.Tests.Common
{
    /// <summary>
    /// The progress box's estimation as working code drives it: a named estimate with size and
    /// iterations, a message per iteration, and the remaining time in the box's own words.
    /// </summary>
    public class ProgressEstimationTests
    {
        [Fact]
        public void NewEstimateShowsItsRemainingTimeAndReadingMessage()
        {
            Start.TheProgram.Start();
            var estimation = new ProgressEstimation { DialogMessageBuilder = new TextStringStringBuilder() };

            estimation.AddNewTimeEstimates("ImportFile").SetObjectSize(100L).SetIterations(4).ReadingMessage("Reading the model");

            Assert.Equal("approximately 1 seconds left", estimation.GetStringEstimatedCompileTimeLeft());
            estimation.StartIteration("ImportFile");
            Assert.Equal("Reading the model", estimation.DialogMessageBuilder.Text);
            Assert.False(estimation.CancelBackGroundWorker());
        }
    }
}
