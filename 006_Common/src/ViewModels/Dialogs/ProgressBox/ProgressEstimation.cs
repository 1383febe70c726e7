/*
 * Tracks a set of named time estimates and turns them into a percentage done, a rounded time-left
 * text and a stop signal for the progress dialog. AddNewTimeEstimates and the builder add the
 * estimates, and the builder tags each identifier with a hash of the calling class. The
 * per-identifier calls then find estimates by the plain identifier. StartIteration and
 * FinishTimeEstimation move one estimate forward, while the dialog's worker polls the summary
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using Common.Enum;
using Common.ExtensionMethods;
using Common.Implementations.Document;
using Common.InversionOfControl.Base;
using Common.Language.Dialogs;
using Common.Language.Default;
using Common.ViewModels.Dialogs.ProgressBox.Builders;
using Common.Services;
using Newtonsoft.Json.Serialization;

namespace Common.ViewModels.Dialogs.ProgressBox
{
    using Math = System.Math;
    public class ProgressEstimation : IProgressEstimation, INewProgressEstimationBuilder
    {
        /// <summary>
        /// TimeSpan custom format; hh is the hours component, so days are not shown: 1:02:03 prints
        /// as 01:02:03.
        /// </summary>
        private const string TimeFormat = "hh':'mm':'ss";

        public List<TimeEstimate> AllEstimations { get; set; } = new List<TimeEstimate>();
        public bool IsDefined { get; set; }
        public TextStringStringBuilder DialogMessageBuilder { get; set; }

        private readonly Stopwatch watch = Stopwatch.StartNew();

        private readonly DialogsLanguage dialogsLanguage = new DialogsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        
        public IProgressObjectSizeBuilder AddNewTimeEstimates(string identifier)
        {
            var stackTrace = new System.Diagnostics.StackTrace();
            // The caller's class full name, taken from stack frame 1, is hashed to a Guid, and
            // that Guid's 36-character text is appended to the identifier: Load becomes a
            // 40-character identifier.
            var callingType = stackTrace.GetFrame(1).GetMethod().DeclaringType;

            if (callingType != null)
            {
                var callingClass = callingType.FullName;
                var identifierMethodName = $"{identifier}{StringToGuid(callingClass)}";
                return new ProgressEstimationBuilder(this, identifierMethodName);
            }

            IoC.Logger.Fatal($"Method name not found");
            throw new Exception("Method name not found");
        }
        
        /// <summary>
        /// Gets the Estimated time from a specific iteration.
        /// </summary>
        public string GetTimeFormatString(string identifier)
        {
            var timeEstimation = GetTimeEstimation(identifier);

            if (timeEstimation?.FileEstimatedTime == null)
            {
                return string.Empty;
            }
            var estimationTimeSpan = timeEstimation.FileEstimatedTime;
            return estimationTimeSpan.ToString(TimeFormat);
        }

        /// <summary>
        /// Finish all Estimations.
        /// </summary>
        public void FinishAllEstimations()
        {
            // An empty list makes the all-done check true, so the stop signal follows once the set
            // is defined and 500 ms have passed.
            AllEstimations.Clear();
        }
        public void StartIteration(string identifier)
        {
            foreach (var timeEstimate in AllEstimations)
            {
                timeEstimate.StopWatch();
            }

            var estimation = GetTimeEstimation(identifier);
            estimation?.StartNewIteration();
        }

        public void FinishTimeEstimation(string identifier)
        {
            var estimation = GetTimeEstimation(identifier);
            estimation?.EstimateDone();
            // Restarting here begins the 500 ms wait that CancelBackGroundWorker applies after the
            // last finish.
            watch.Restart();
            IsDefined = true;
        }
        
        /// <summary>
        /// Gets the Estimated time from a specific iteration.
        /// </summary>
        public TimeSpan GetTimeEstimate(string identifier)
        {
            var estimation = GetTimeEstimation(identifier);
            return estimation?.FileEstimatedTime ?? default(TimeSpan);
        }
        
        public bool CancelBackGroundWorker()
        {
            // True only once every estimate is finished, the set is defined, and more than 500 ms
            // have passed since the last FinishTimeEstimation or since construction.
            if (AllEstimatesDone() && IsDefined && 500 < watch.ElapsedMilliseconds)
                return true;
            return false;
        }
        
        public string GetStringEstimatedCompileTimeLeft()
        {
            if (CancelBackGroundWorker())
                return defaultLanguage.Done.ToUpperInvariant();

            // Remaining time in seconds, at least 1: 250 ms left gives 1, and 150000 ms gives 150.
            var remainingTime = Math.Max(GetTimeEstimationLeft()/1000, 1);

            // Over two minutes, whole minutes are shown rounded up: 150 s is 2.5 minutes, shown as
            // 3.
            if (120 < remainingTime)
                return
                    $"{dialogsLanguage.Approximately} {Math.Ceiling(remainingTime / 60)} {dialogsLanguage.MinutesLeft}";
            // Between one and two minutes the seconds go in steps of 10 through Round(0), and
            // between 30 and 60 in steps of 5. Lower values are shown as rounded seconds.
            if (60 < remainingTime)
                return
                    $"{dialogsLanguage.Approximately} {10 * (remainingTime / 10).Round(0)} {dialogsLanguage.SecondsLeft}";
            if (30 < remainingTime)
                return
                    $"{dialogsLanguage.Approximately} {5 * (remainingTime / 5).Round(0)} {dialogsLanguage.SecondsLeft}";
            if (10 < remainingTime)
                return
                    $"{dialogsLanguage.Approximately} {remainingTime.Round(0)} {dialogsLanguage.SecondsLeft}";
            return $"{dialogsLanguage.Approximately} {remainingTime.Round(0)} {dialogsLanguage.SecondsLeft}";
        }

        public int GetEstimatedPercentageDone()
        {
            // Finished and defined counts as 100; otherwise the result is capped at 99, so the bar
            // completes only through this branch.
            if (AllEstimatesDone() && IsDefined)
                return 100;

            var estimatedTotalTime = FullTimeEstimationLeft();

            // Time done is the total of all estimates, finished or not, minus what the unfinished
            // ones still need: 10000 ms total with 2500 ms left gives 7500 ms, so 75 percent.
            var estimatedTimeSoFar = estimatedTotalTime - GetTimeEstimationLeft();
            return (int) Math.Floor(Math.Min(estimatedTimeSoFar*100/estimatedTotalTime, 99));
        }
        
        /// <summary>
        /// Finds the current estimation based on an identifier.
        /// </summary>
        /// <param name="identifier"></param>
        private TimeEstimate GetTimeEstimation(string identifier)
        {
            TimeEstimate timeEstimate;

            var emptyGuid = Guid.Empty;
            var guidLength = emptyGuid.ToString().Length;

            // Matches stored identifiers that are exactly the Guid text longer than the given one
            // and start with it. The calling-class part is not checked, so the first match in list
            // order wins.
            timeEstimate = AllEstimations.FirstOrDefault(x => identifier.Length == x.Identifier.Length - guidLength && x.Identifier.Substring(0, identifier.Length) == identifier);

            if (timeEstimate == null)
            {
                IoC.Logger.Info($"Progress time estimation not found with the name {identifier}");
                return null;
            }

            // Finished estimates return null, just like an unknown identifier.
            if (timeEstimate.IsFinished())
            {
                IoC.Logger.Info($"No reason to start new iteration, since the progress time estimation is finished with the name {identifier}");
                return null;
            }
            return timeEstimate;
        }

        private bool AllEstimatesDone()
        {
            for (var i = 0; i < AllEstimations.Count; i++)
            {
                if (!AllEstimations[i].IsFinished())
                    return false;
            }
            return true;
        }

        private double GetTimeEstimationLeft()
        {
            var timeSum = 0.0;
            for (int i = 0; i < AllEstimations.Count; i++)
            {
                if (!AllEstimations[i].IsFinished())
                    timeSum += AllEstimations[i].GetRemainingTimeEstimate().TotalMilliseconds;
            }
            return timeSum;
        }

        private List<TimeEstimate> EstimationsNotFinished()
        {
            var estimations = new List<TimeEstimate>();
            for (int i = 0; i < AllEstimations.Count; i++)
            {
                if (!AllEstimations[i].IsFinished())
                    estimations.Add(AllEstimations[i]);
            }
            return estimations;
        }

        /// <summary>
        /// Sums every estimate's full estimate in milliseconds, finished ones included, as the base
        /// for the percentage.
        /// </summary>
        private double FullTimeEstimationLeft()
        {
            var timeSum = 0.0;
            for (var i = 0; i < AllEstimations.Count; i++)
            {
                timeSum += AllEstimations[i].GetTimeEstimate().TotalMilliseconds;
            }
            return timeSum;
        }

        /// <summary>
        /// MD5 gives 16 bytes, exactly what the Guid constructor takes, so the same class name
        /// always maps to the same Guid.
        /// </summary>
        private static Guid StringToGuid(string value)
        {
            Guid result;

            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));

                result = new Guid(hash);
            }
            return result;
        }
    }
}
