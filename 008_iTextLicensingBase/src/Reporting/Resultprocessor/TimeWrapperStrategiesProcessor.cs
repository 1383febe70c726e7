using System;
using System.Collections.Concurrent;
using iText.Licensing.Base.Strategy;

namespace iText.Licensing.Base.Reporting.Resultprocessor {
    /// <summary>
    /// Keeps one time-stamped strategy per product and event type, made on first use by the given
    /// creator (no strategy from it means nothing is done), and passes outcomes on to it.
    /// </summary>
    internal sealed class TimeWrapperStrategiesProcessor {
        private readonly Func<String, String, IStrategy> strategyCreator;

        private readonly ConcurrentDictionary<String, TimeWrapperStrategy> strategies =
            new ConcurrentDictionary<String, TimeWrapperStrategy>();

        internal TimeWrapperStrategiesProcessor(Func<String, String, IStrategy> strategyCreator) {
            this.strategyCreator = strategyCreator;
        }

        internal long GetLastMethodCallTime(String productName, String eventType) {
            return GetStrategy(productName, eventType).GetLastMethodCallTime();
        }

        internal void OnSuccess(String productName, String eventType) {
            GetStrategy(productName, eventType).OnSuccess();
        }

        internal void OnFailure(String productName, String eventType) {
            GetStrategy(productName, eventType).OnFailure();
        }

        internal void OnEventProcessing(String productName, String eventType) {
            GetStrategy(productName, eventType).OnProcessing();
        }

        private TimeWrapperStrategy GetStrategy(String productName, String eventType) {
            return strategies.GetOrAdd(productName + "\n" + eventType,
                key => new TimeWrapperStrategy(strategyCreator(productName, eventType) ?? new DoNothingStrategy()));
        }
    }
}
