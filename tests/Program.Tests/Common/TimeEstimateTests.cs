/*
 * Checks the first time guess for a named job. Earlier runs for an identifier are written as a
 * JSON list into an Estimates folder inside a private temp folder. A TimeEstimate is then defined
 * for that identifier, a size and an iteration count, and asked for its guess. The cases cover
 * extrapolation from earlier runs, the one-second fallback when there is no history, and a timed
 * run that EstimateDone stores and a later estimate for the same job reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.FileManagement;
using Common.Services;
using Xunit;

namespace Program.Tests.Common
{
    /// <summary>
    /// The progress box's first guess: TimeEstimate reads the earlier runs of the same job from its
    /// estimates file and BestGuessTimeEstimate fits them against size and iterations.
    /// </summary>
    public class TimeEstimateTests
    {
        /// <summary>
        /// Each test defines the estimation before asking for a guess, using the same locations as
        /// the history.
        /// </summary>
        private static TimeEstimate Define(TestFileLocations locations, string identifier, long size, int iterations)
        {
            var estimate = new TimeEstimate(locations, new FileManager());
            estimate.DefineEstimation(identifier, size, iterations);
            return estimate;
        }

        /// <summary>
        /// Each run becomes one TimeEstimateData entry in Estimates/&lt;identifier&gt;.json under
        /// the other-settings folder.
        /// </summary>
        private static void WriteHistory(TestFileLocations locations, string identifier, params (long Size, int Iterations, int Milliseconds)[] runs)
        {
            var data = new List<TimeEstimateData>();
            foreach (var run in runs)
            {
                data.Add(new TimeEstimateData { Size = run.Size, NumberOfIterations = run.Iterations, FileEstimatedTime = TimeSpan.FromMilliseconds(run.Milliseconds) });
            }

            Directory.CreateDirectory(Path.Combine(locations.OtherSettingsPathDirectoryPath, "Estimates"));
            new FileManager().WriteToJsonFile(Path.Combine(locations.OtherSettingsPathDirectoryPath, "Estimates", identifier + ".json"), data);
        }

        [Fact]
        public void TimeGrowingWithSizeIsExtrapolatedFromEarlierRuns()
        {
            using var locations = new TestFileLocations();
            WriteHistory(locations, "ImportFile", (100, 1, 1000), (200, 1, 2000), (300, 1, 3000));

            var estimate = Define(locations, "ImportFile", 400, 1);

            // The history costs 10 ms per unit of size at one iteration, so size 400 gives 4000
            // ms. The precision argument 0 compares after rounding to whole milliseconds.
            Assert.Equal(4000, estimate.GetTimeEstimate().TotalMilliseconds, 0);
        }

        [Fact]
        public void WithoutEarlierRunsTheGuessIsOneSecond()
        {
            using var locations = new TestFileLocations();

            var estimate = Define(locations, "PrintFile", 1234, 3);

            Assert.Equal(TimeSpan.FromSeconds(1), estimate.GetTimeEstimate());
        }

        [Fact]
        public void FinishedRunIsStoredAndUsedForTheSameJob()
        {
            using var locations = new TestFileLocations();
            var first = Define(locations, "PrintFile", 500, 1);
            first.StartNewIteration();
            // The sleep makes the timed iteration last at least 30 ms, which the first assertion
            // checks.
            System.Threading.Thread.Sleep(30);
            first.EstimateDone();

            var second = Define(locations, "PrintFile", 500, 1);

            Assert.True(first.FileEstimatedTime.TotalMilliseconds >= 30);
            // Equal whole milliseconds show that the second estimate takes the run the first one
            // stored.
            Assert.Equal((int)first.FileEstimatedTime.TotalMilliseconds, (int)second.GetTimeEstimate().TotalMilliseconds);
        }
    }
}
