/*
 * Estimates a run's duration from past runs and writes the result into FileEstimatedTime of the
 * TimeEstimate given to the constructor. GetTimeGuess gathers candidate estimates: straight-line
 * fits of past time against size, iteration count or their product. These are fitted over all
 * records or over the few points nearest the target among records close to it, plus the average of
 * exactly matching records. Each candidate carries a spread score computed from its points'
 * distances to their fitted line, and the lowest score wins. Candidates without enough data carry
 * double.MaxValue for both numbers, so they lose to any real estimate.
 */
using Common.Geometry;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using System;
using Common.ExtensionMethods;

namespace Common.Services.TimeEstimation
{
    using Math = System.Math;
    public sealed class BestGuessTimeEstimate
    {
        private readonly List<TimeEstimateData> timeEstimates;
        /// <summary>
        /// Serves as both input and output: Size and NumberOfIterations describe the run to
        /// estimate, and FileEstimatedTime receives the result.
        /// </summary>
        private readonly TimeEstimate value;

        public BestGuessTimeEstimate(List<TimeEstimateData> timeEstimates,
            TimeEstimate value)
        {
            this.timeEstimates = timeEstimates;
            this.value = value;
        }

        public void GetTimeGuess()
        {
            // There is no data and therefore cannot make an estimate.
            if (timeEstimates.Count < 1)
            {
                // With no history the estimate falls back to 1000 ms.
                value.FileEstimatedTime = new TimeSpan(0, 0, 0, 0, 1000);
                return;
            }

            var guesses = new List<LinearGuesses>
            {
                SizeBestGuess(),
                IterationBestGuess(),
                IterationSizeBestGuess(),
                Equal()
            };

            // For each neighbourhood size from 4 to 9, three fits are added, 18 in all. Together
            // with the four whole-data candidates the list holds 22.
            for (var i = 4; i < 10; i++)
            {
                guesses.Add(IterationClosestBestGuess(i));
                guesses.Add(SizeClosestBestGuess(i));
                guesses.Add(IterationSizeClosestBestGuess(i));
            }

            // Null candidates and NaN scores are dropped. Equal never returns null and scores
            // either 0 or MaxValue, so First always finds an element. An exact match scores 0 and
            // wins unless an earlier candidate also scores 0.
            var millisecondsEstimate = guesses.Where(x => x != null && !double.IsNaN(x.StandardDeviation))
                .OrderBy(x => x.StandardDeviation).First().Milliseconds;

            // Sometimes the interception point is negative.
            if (millisecondsEstimate < 0)
            {
                // A negative extrapolation is clamped to 10 ms.
                value.FileEstimatedTime = new TimeSpan(0, 0, 0, 0, 10);
                return;
            }

            value.FileEstimatedTime = new TimeSpan(0, 0, 0, 0, (int)millisecondsEstimate);
        }

        /// <summary>
        /// Averages the recorded times of past runs with exactly the same size and iteration count,
        /// truncated to whole milliseconds, and scores the result 0.
        /// </summary>
        private LinearGuesses Equal()
        {
            var timeIterationPointsList = timeEstimates.Where(x => x.Size == value.Size && x.NumberOfIterations == value.NumberOfIterations).ToList();
            if (!timeIterationPointsList.Any())
            {
                return new LinearGuesses
                {
                    Milliseconds = double.MaxValue,
                    StandardDeviation = double.MaxValue
                };
            }

            var list = timeIterationPointsList.Select(x => x.FileEstimatedTime.TotalMilliseconds).ToList();

            return new LinearGuesses
            {
                Milliseconds = (int)list.Average(),
                StandardDeviation = 0
            };
        }

        private LinearGuesses SizeClosestBestGuess(int numberOfValues)
        {
            // The ratio is signed, so every record with fewer iterations passes. For a target of
            // 100 iterations, 50 and 119 pass, while 120 does not because 0.2 is not below 0.2.
            var timeIterationPoints = GetTimeSizePoints(timeEstimates.Where(x => ((double)(x.NumberOfIterations - value.NumberOfIterations) / value.NumberOfIterations) < 0.2));
            if (timeIterationPoints.Count < numberOfValues)
            {
                return new LinearGuesses
                {
                    Milliseconds = double.MaxValue,
                    StandardDeviation = double.MaxValue
                };
            }

            // The nearest-point helper returns up to numberOfValues + 1 points. For example, 10
            // candidates with numberOfValues 4 give 5 points.
            var timeSizePoints = GetTimeSizePoints(timeIterationPoints, value.Size, numberOfValues);

            var distinctValueList = timeSizePoints.DistinctBy(x => x.X).ToList();
            // When every chosen point shares one X value, points within 1e-3 of that X are removed
            // from the pool. Up to two of the remaining points, closest to the target in relative
            // terms, are then added so the fit has more than one X.
            if (distinctValueList.Count == 1)
            {
                timeIterationPoints.RemoveAll(x => Math.Abs(x.X - distinctValueList.First().X) < Math.Pow(10, -3));

                var timeIterationPoints2 = timeIterationPoints.OrderBy(x => Math.Abs(x.X - value.Size) / value.Size)
                    .Take(Math.Min(2, timeIterationPoints.Count)).ToList();

                timeSizePoints.AddRange(timeIterationPoints2);
            }
            var millisecondsEstimate = Line2D.NewLine().BestFittedLineToPoints(timeSizePoints).GetYAtXLocation(value.Size);

            return new LinearGuesses
            {
                Milliseconds = millisecondsEstimate,
                StandardDeviation = StandardDeviation(timeSizePoints)
            };
        }

        private LinearGuesses IterationClosestBestGuess(int numberOfValues)
        {
            // Mirrors SizeClosestBestGuess with the roles swapped. Records are filtered by signed
            // relative size difference below 0.2, and time is fitted against iteration count.
            var timeIterationPoints = GetTimeIterationPoints(timeEstimates.Where(x => ((double)(x.Size - value.Size) / value.Size) < 0.2));
            if (timeIterationPoints.Count < numberOfValues)
            {
                return new LinearGuesses
                {
                    Milliseconds = double.MaxValue,
                    StandardDeviation = double.MaxValue
                };
            }

            var timeSizePoints = GetTimeSizePoints(timeIterationPoints, value.NumberOfIterations, numberOfValues);

            var distinctValueList = timeSizePoints.DistinctBy(x => x.X).ToList();
            if (distinctValueList.Count == 1)
            {
                timeIterationPoints.RemoveAll(x => Math.Abs(x.X - distinctValueList.First().X) < Math.Pow(10, -3));

                var timeIterationPoints2 = timeIterationPoints.OrderBy(x => Math.Abs(x.X - value.NumberOfIterations) / value.NumberOfIterations)
                    .Take(Math.Min(2, timeIterationPoints.Count)).ToList();

                timeSizePoints.AddRange(timeIterationPoints2);
            }

            var millisecondsEstimate = Line2D.NewLine().BestFittedLineToPoints(timeSizePoints).GetYAtXLocation(value.NumberOfIterations);

            return new LinearGuesses
            {
                Milliseconds = millisecondsEstimate,
                StandardDeviation = StandardDeviation(timeSizePoints)
            };
        }

        private LinearGuesses IterationSizeClosestBestGuess(int numberOfValues)
        {
            // Uses size multiplied by iterations as X. Unlike the two other neighbourhood fits, it
            // has no handling for points that all share one X.
            var iterationValue = Value(value);
            var timeIterationPoints = GetTimeSizeIterationPoints(timeEstimates.Where(x => (Value(x) - iterationValue) / iterationValue < 0.2));
            if (timeIterationPoints.Count < numberOfValues)
            {
                return new LinearGuesses
                {
                    Milliseconds = double.MaxValue,
                    StandardDeviation = double.MaxValue
                };
            }

            var timeSizePoints = GetTimeSizePoints(timeIterationPoints, iterationValue, numberOfValues);

            var millisecondsEstimate = Line2D.NewLine().BestFittedLineToPoints(timeSizePoints).GetYAtXLocation(iterationValue);

            return new LinearGuesses
            {
                Milliseconds = millisecondsEstimate,
                StandardDeviation = StandardDeviation(timeSizePoints)
            };
        }

        private LinearGuesses IterationBestGuess()
        {
            var timeIterationPoints = GetTimeIterationPoints(timeEstimates);
            var bestFittedLineToPoints = Line2D.NewLine().BestFittedLineToPoints(timeIterationPoints);

            // A NaN direction means the fit failed. The fallback is the average past time
            // multiplied by the target iteration count, for example 200 and 400 ms with 3
            // iterations giving 900 ms. It scores 0 when the target has more than one iteration
            // and 1000000 otherwise.
            if (double.IsNaN(bestFittedLineToPoints.Direction.X) || double.IsNaN(bestFittedLineToPoints.Direction.Y))
            {
                var millisecondsEstimate = (timeIterationPoints.Sum(x => x.Y) / timeIterationPoints.Count) * value.NumberOfIterations;

                return new LinearGuesses
                {
                    Milliseconds = millisecondsEstimate,
                    StandardDeviation = (1 < value.NumberOfIterations ? 0 : 1000000)
                };
            }

            var estimatedValue = bestFittedLineToPoints.GetYAtXLocation(value.NumberOfIterations);
            return new LinearGuesses
            {
                Milliseconds = estimatedValue,
                StandardDeviation = StandardDeviation(timeIterationPoints)
            };
        }

        private LinearGuesses SizeBestGuess()
        {
            var timeSizePoints = GetTimeSizePoints(timeEstimates);

            var millisecondsEstimate = Line2D.NewLine().BestFittedLineToPoints(timeSizePoints).GetYAtXLocation(value.Size);
            // A NaN estimate makes this candidate null, and the selection step then skips it.
            if (double.IsNaN(millisecondsEstimate))
            {
                return null;
            }

            return new LinearGuesses
            {
                Milliseconds = millisecondsEstimate,
                StandardDeviation = StandardDeviation(timeSizePoints)
            };
        }

        private LinearGuesses IterationSizeBestGuess()
        {
            var timeSizeIterationPoints = GetTimeSizeIterationPoints(timeEstimates);

            // There is no NaN check here. A NaN score is dropped at selection, but a NaN estimate
            // with a valid score is kept.
            var millisecondsEstimate = Line2D.NewLine().BestFittedLineToPoints(timeSizeIterationPoints).GetYAtXLocation(Value(value));
            
            return new LinearGuesses
            {
                Milliseconds = millisecondsEstimate,
                StandardDeviation = StandardDeviation(timeSizeIterationPoints)
            };
        }

        private static List<Point2D> GetTimeSizeIterationPoints(IEnumerable<TimeEstimateData> values)
        {
            return values.Select(timeEstimate => new Point2D(Value(timeEstimate), timeEstimate.FileEstimatedTime.TotalMilliseconds)).ToList();
        }

        private static List<Point2D> GetTimeIterationPoints(IEnumerable<TimeEstimateData> values)
        {
            return values.Select(timeEstimate => new Point2D(timeEstimate.NumberOfIterations, timeEstimate.FileEstimatedTime.TotalMilliseconds)).ToList();
        }

        private static List<Point2D> GetTimeSizePoints(IEnumerable<TimeEstimateData> values)
        {
            return values.Select(timeEstimate => new Point2D(timeEstimate.Size, timeEstimate.FileEstimatedTime.TotalMilliseconds)).ToList();
        }

        /// <summary>
        /// Gets a number of data points nearest to the value.
        /// </summary>
        private static List<Point2D> GetTimeSizePoints(List<Point2D> points, double currentValue, int numberOfValues)
        {
            // Keys are list positions, so points with equal X are all kept. Ties in distance keep
            // their input order because OrderBy is stable.
            var dictionary = new Dictionary<int, double>();
            var index = 0;

            foreach (var point in points)
            {
                dictionary.Add(index, Math.Abs(point.X - currentValue));
                index++;
            }

            var orderedDictionary = dictionary.OrderBy(x => x.Value);
            var timeSizePoints = new List<Point2D>();
            index = 0;
            foreach (var pointIndex in orderedDictionary.Select(x => x.Key))
            {
                timeSizePoints.Add(points[pointIndex]);
                index++;

                // The counter is checked after adding, so the loop stops once numberOfValues + 1
                // points have been taken.
                if (numberOfValues < index)
                {
                    break;
                }
            }

            return timeSizePoints;
        }

        private static double Value(TimeEstimateData data)
        {
            // For example, size 3 with 4 iterations gives 12.
            return data.NumberOfIterations * data.Size;
        }

        private static double StandardDeviation(IReadOnlyCollection<Point2D> timeIterations)
        {
            // The score refits a line to the same points and applies the StandardDeviation
            // extension to their absolute distances from it. A lower value means the points lie
            // closer to a straight line.
            return Line2D.NewLine().BestFittedLineToPoints(timeIterations).AbsoluteDistanceToLine(timeIterations).StandardDeviation();
        }

        private class LinearGuesses
        {
            public double Milliseconds { get; set; }
            public double StandardDeviation { get; set; }
        }
    }
}
