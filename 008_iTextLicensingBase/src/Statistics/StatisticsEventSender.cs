/*
 * Moves aggregated statistics out of the handler and writes them to the configured statistics
 * server, backing off on failure. TrySendStatistics takes and clears the handler's aggregators,
 * turns each license and product pair into a ProductStatistics record stamped with one shared
 * timestamp, and writes the list. On success the wait time resets; on failure or any exception the
 * wait time grows and the aggregators are merged back into the handler, so they are sent again in
 * a later round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using iText.Commons.Actions;
using iText.Commons.Actions.Contexts;
using iText.Commons.Utils;
using iText.Licensing.Base.Reporting;
using iText.Licensing.Base.Reporting.Volume;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base.Statistics {
internal sealed class StatisticsEventSender {
    /// <summary>
    /// Backoff state shared with the timed thread, built from the same values as INITIAL_TIME and
    /// MAX_TIME: 5 × 60 × 1000 = 300,000 ms and 30 × 60 × 1000 = 1,800,000 ms.
    /// </summary>
    private static WaitTime waitTime = new WaitTime(SECS_IN_MINUTE * MILLIS_IN_SEC * 5, 
        SECS_IN_MINUTE * MILLIS_IN_SEC * 30);
    private const long SECS_IN_MINUTE = 60;
    private const long MILLIS_IN_SEC = 1000;
    private const long INITIAL_TIME = SECS_IN_MINUTE * MILLIS_IN_SEC * 5;
    private const long MAX_TIME = SECS_IN_MINUTE * MILLIS_IN_SEC * 30;

    private StatisticsEventSender() {
    }

    internal static void TrySendStatisticsAsync() {
        TrySendStatisticsAsync(null);
    }
    
    /// <summary>
    /// A null flag leaves the new thread's default background setting; the timed caller passes
    /// false.
    /// </summary>
    internal static void TrySendStatisticsAsync(bool? daemon) {
        var thread = new Thread(() => TrySendStatistics());
        if (daemon != null) {
            thread.IsBackground=(bool)daemon;
        }
        thread.Start();
    }

    /// <summary>
    /// Used by the exit handlers and the finalizer, where no exception may escape.
    /// </summary>
    internal static void SendStatisticsOnExit() {
        try {
            TrySendStatistics();
        }
        catch (Exception) {
        }
    }

    internal static void TrySendStatistics() {
        IDictionary<StatisticsEventHandler.AggregatorIdentifier, IDictionary<String, AbstractStatisticsAggregator>> identifiersAndAggregators
             = StatisticsEventHandler.GetInstance().CopyAndClearStatisticsAggregators();
        IList<ProductStatistics> productStatistics = CreateListFromMap(identifiersAndAggregators);
        // When the handler had no aggregators nothing is written and the wait time is left as it
        // is.
        if (!productStatistics.IsEmpty()) {
            bool success;
            try {
                success = SendStatistics(productStatistics);
            }
            catch (Exception e) {
                success = OnProcessException(e);
            }
            if (success) {
                OnSuccess();
            }
            else {
                OnFailure(identifiersAndAggregators);
            }
        }
    }

    /// <returns>the waitTime.</returns>
    internal static WaitTime GetWaitTime() {
        return StatisticsEventSender.waitTime;
    }

    /// <param name="waitTime">the waitTime to set.</param>
    internal static void SetWaitTime(WaitTime waitTime) {
        StatisticsEventSender.waitTime = waitTime;
    }

    private static bool SendStatistics(IList<ProductStatistics> productStatistics) {
        IStatisticsServer statisticsServer = StatisticsServerFactory.ObtainConfiguredStatisticsServer();
        // No server, as when the remote library is missing, counts as a failure, so the data is
        // merged back.
        if (statisticsServer == null) {
            return false;
        }
        return statisticsServer.Write(productStatistics);
    }

    private static IList<ProductStatistics> CreateListFromMap(IDictionary<StatisticsEventHandler.AggregatorIdentifier, 
                    IDictionary<String, AbstractStatisticsAggregator>> statisticsAggregators) {
        // One timestamp is taken per batch and shared by every record in it.
        String eventTime = PortingUtils.GetUtcTimestamp(SystemUtil
            .GetRelativeTimeMillis());
        return statisticsAggregators.Select(identifierAndStatistics => {
                IDictionary<String, Object> statistics = new LinkedDictionary<String, Object>();
                foreach (var e in identifierAndStatistics.Value) {
                    statistics.Put(e.Key, e.Value.RetrieveAggregation());
                }
                return new ProductStatistics(identifierAndStatistics.Key.GetLicenseKey(), identifierAndStatistics.Key.GetModuleName(),
                    statistics, eventTime);
            }
        ).ToList();
    }

    private static bool OnProcessException(Exception exception) {
        return false;
    }

    private static void OnSuccess() {
        waitTime.ResetTime();
    }

    private static void OnFailure(IDictionary<StatisticsEventHandler.AggregatorIdentifier, 
                IDictionary<String, AbstractStatisticsAggregator>> aggregators) {
        waitTime.IncreaseWaitTime();
        StatisticsEventHandler.GetInstance().MergeStatisticsAggregators(aggregators);
    }
}
}
