/*
 * Contract for a set of progress estimates. It covers the builder entry, starting and finishing
 * iterations per identifier, lookups of a single estimate, and the overall percentage, time-left
 * text and stop signal.
 */
using System;
using Common.Implementations.Document;
using Common.Services;

namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
    public interface IProgressEstimation : INewProgressEstimationBuilder
    {
        bool IsDefined { get; set; }
    
        TextStringStringBuilder DialogMessageBuilder { get; set; }

        void FinishAllEstimations();

        void FinishTimeEstimation(string identifier);

        void StartIteration(string identifier);

        string GetTimeFormatString(string identifier);

        TimeSpan GetTimeEstimate(string identifier);

        bool CancelBackGroundWorker();

        string GetStringEstimatedCompileTimeLeft();

        int GetEstimatedPercentageDone();
    }
}
