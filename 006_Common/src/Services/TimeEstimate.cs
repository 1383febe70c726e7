/*
 * Estimates how long a repeated operation will take and keeps past runs in a JSON file per
 * identifier. DefineEstimation sets the iteration count and size, builds the file path under the
 * other-settings directory, and loads earlier records. It drops non-positive records and passes
 * the rest, together with this object, to BestGuessTimeEstimate.GetTimeGuess. The caller then
 * calls StartNewIteration before each iteration, which starts or resumes the stopwatch and counts
 * iterations. Estimates can be read with GetTimeEstimate or GetRemainingTimeEstimate in between.
 * EstimateDone stops timing, stores the measured time in the inherited FileEstimatedTime, and
 * appends it to the file. FileEstimatedTime therefore holds the running guess first and the
 * measured result after completion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Common.DataModels;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Implementations.Document;
using Common.InversionOfControl.Base;
using Common.Services.TimeEstimation;

namespace Common.Services
{
    using Math = System.Math;
    public sealed class TimeEstimate : TimeEstimateData
    {
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileManager fileManager;
        private Stopwatch watch;
        /// <summary>
        /// Counts StartNewIteration calls; below 2, GetTimeEstimate uses FirstTimeGuess.
        /// </summary>
        private int iterationNumber;
        /// <summary>
        /// Total estimate in milliseconds, recomputed at the start of each iteration after the
        /// first.
        /// </summary>
        private int timeEstimate;
        private bool isFinished;
        private string filePath;
        /// <summary>
        /// History of past runs; InitializeEstimation replaces it with the file contents, and
        /// AddTimeToFile appends to it.
        /// </summary>
        private List<TimeEstimateData> data = new();

        public TimeEstimate(IDefaultFileLocations defaultFileLocations, IFileManager fileManager)
        {
            this.defaultFileLocations = defaultFileLocations;
            this.fileManager = fileManager;
        }

        public string Identifier { get; set; }
        public string StartIterationReadingMessage { get; set; }
        public TextStringStringBuilder DialogMessageBuilder { get; set; }

        public void DefineEstimation(string identifier, long objectSize, int iterations)
        {
            NumberOfIterations = iterations;
            Size = objectSize;
            Identifier = identifier;
            InitializeEstimation();
        }

        public TimeSpan GetTimeEstimate()
        {
            // After EstimateDone, the measured duration is returned rather than an estimate.
            if (isFinished)
            {
                return FileEstimatedTime;
            }
            if (iterationNumber < 2)
            {
                return FirstTimeGuess();
            }
            int timeEstimationOther = NextIterationTimeTotalTimeEstimate();
            // Takes the larger of the estimate fixed when this iteration started and one that
            // divides elapsed time by iterationNumber + 1. This keeps the result from falling
            // below the former while an iteration runs.
            return new TimeSpan(0, 0, 0, 0, Math.Max(timeEstimate, timeEstimationOther));
        }

        public TimeSpan GetRemainingTimeEstimate()
        {
            if (watch == null)
            {
                return FileEstimatedTime;
            }
            TimeSpan totalTimeEstimate = GetTimeEstimate();
            TimeSpan remainingTimeEstimate = totalTimeEstimate.Subtract(watch.Elapsed);
            // Remaining time is clamped to at least 100 ms, so an overrun never shows as zero or
            // negative.
            if (remainingTimeEstimate.TotalMilliseconds < 100)
            {
                return new TimeSpan(0, 0, 0, 0, 100);
            }

            return remainingTimeEstimate;
        }

        public void StartNewIteration()
        {
            if (watch == null)
            {
                // On the first call, the reading message is appended to the dialog text, on a new
                // line unless that text already ends in CRLF. DialogMessageBuilder must be set
                // whenever StartIterationReadingMessage is non-empty.
                watch = Stopwatch.StartNew();
                if (!string.IsNullOrEmpty(StartIterationReadingMessage))
                {
                    string currentValue = DialogMessageBuilder.GetCurrentValue();
                    if (!string.IsNullOrEmpty(currentValue) && !currentValue.EndsWith("\r\n"))
                    {
                        DialogMessageBuilder.AppendLine();
                    }
                    DialogMessageBuilder.Append(StartIterationReadingMessage);
                }
            }
            else
            {
                // Resumes timing after StopWatch. TotalTimeEstimate runs before the counter is
                // incremented, so it divides elapsed time by the iterations already completed.
                watch.Start();
                timeEstimate = TotalTimeEstimate();
            }
            ++iterationNumber;
        }

        public bool IsFinished()
        {
            return isFinished;
        }

        public void EstimateDone()
        {
            isFinished = true;
            if (watch == null)
            {
                FileEstimatedTime = new TimeSpan(0);
                return;
            }
            watch.Stop();
            FileEstimatedTime = new TimeSpan(0, 0, 0, 0, (int)watch.ElapsedMilliseconds);
            // With the stopwatch cleared, GetRemainingTimeEstimate returns the stored measured
            // time from now on.
            watch = null;
            AddTimeToFile();
        }

        public void StopWatch()
        {
            // Pauses timing, for example during user interaction; the next StartNewIteration
            // resumes it.
            watch?.Stop();
        }

        private TimeSpan FirstTimeGuess()
        {
            if (watch == null)
            {
                return FileEstimatedTime;
            }
            if (iterationNumber == 1)
            {
                // This condition needs elapsed × iterations to be above a non-negative time, so
                // elapsed is non-zero here. The call into TotalTimeEstimate therefore does not
                // loop back into this method.
                if (FileEstimatedTime.TotalMilliseconds < (watch.ElapsedMilliseconds * NumberOfIterations))
                {
                    FileEstimatedTime = new TimeSpan(0, 0, 0, 0, (int)((double)TotalTimeEstimate() * 1.05).Round(0));
                }
            }
            if (watch != null)
            {
                // The guess only ever grows: it is raised to elapsed × iterations × 1.05 whenever
                // it is below elapsed × iterations. Example: 200 ms elapsed in the first of 10
                // iterations, with a stored 1500 ms, gives 2100 ms.
                if (FileEstimatedTime.TotalMilliseconds < (watch.ElapsedMilliseconds * NumberOfIterations))
                {
                    int totalTime = (int)((double)watch.ElapsedMilliseconds * 1.05 * (double)NumberOfIterations).Round(0);
                    FileEstimatedTime = new TimeSpan(0, 0, 0, 0, totalTime);
                }
            }

            return FileEstimatedTime;
        }

        private int TotalTimeEstimate()
        {
            if (watch == null || iterationNumber == 0 || watch.ElapsedMilliseconds == 0 || NumberOfIterations == 0)
            {
                //This should never happen
                return FirstTimeGuess().Milliseconds;
            }
            else
            {
                // Projects the remaining time from the average per completed iteration, adds 10%,
                // then adds the elapsed time. Example: starting the 4th of 10 iterations after
                // 3000 ms gives (3000/3 × 10 − 3000) × 1.1 + 3000 = 10700 ms.
                return (int)(Math.Floor(((int)((watch.ElapsedMilliseconds / iterationNumber) * NumberOfIterations) - watch.ElapsedMilliseconds) * 1.1) + watch.ElapsedMilliseconds);
            }
        }

        private int NextIterationTimeTotalTimeEstimate()
        {
            watch ??= Stopwatch.StartNew();
            // The same formula as TotalTimeEstimate but dividing by iterationNumber + 1. Example:
            // 3000 ms with iterationNumber 3 of 10 gives (750 × 10 − 3000) × 1.1 + 3000 = 7950 ms.
            return (int)(Math.Floor(((int)(watch.ElapsedMilliseconds / (iterationNumber + 1) * NumberOfIterations) - watch.ElapsedMilliseconds) * 1.1) + watch.ElapsedMilliseconds);
        }

        private void AddTimeToFile()
        {
            // Runs without iterations or with no positive duration are not recorded, matching the
            // filter applied when the history is loaded.
            if (NumberOfIterations < 1)
            {
                return;
            }

            if (FileEstimatedTime.TotalMilliseconds <= 0)
            {
                return;
            }
            data.Add(new TimeEstimateData()
            {
                FileEstimatedTime = FileEstimatedTime,
                NumberOfIterations = NumberOfIterations,
                Size = Size
            });

            // Rewrites the whole history list to the file each time, not just the new record.
            fileManager.WriteToJsonFile(filePath, data);
        }

        private void InitializeEstimation()
        {
            // Identifier becomes the file name. The directory is created first, so the later write
            // in AddTimeToFile has a folder to go into.
            filePath = defaultFileLocations.OtherSettingsPathDirectoryPath + "/Estimates/" + Identifier + ".json";
            var directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            if (System.IO.File.Exists(filePath))
            {
                // An empty list is passed as the fallback value for the read.
                data = fileManager.ReadFromJsonFile<List<TimeEstimateData>>(filePath, new List<TimeEstimateData>());
            }
            data ??= new List<TimeEstimateData>();
            // Drops zero or negative durations, so the guess works only from positive timings.
            data.RemoveAll(x => x.FileEstimatedTime.TotalMilliseconds <= 0);

            new BestGuessTimeEstimate(data, this).GetTimeGuess();
        }
    }
}
