/*
 * Gathers statistics events into aggregators keyed by license key and product name, and hands them
 * over for sending. One shared instance subscribes to the event manager; OnEvent drops events
 * unless statistics are enabled for a matching license, and feeds each statistic name the event
 * declares into a cached aggregator. The sender takes the whole map through
 * CopyAndClearStatisticsAggregators and, when sending fails, gives it back through
 * MergeStatisticsAggregators for a later try. Adding, copying, clearing and merging all hold one
 * instance lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iText.Commons.Actions;
using iText.Commons.Utils;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting;

namespace iText.Licensing.Base.Statistics {
public sealed class StatisticsEventHandler : IEventHandler {
    private static readonly StatisticsEventHandler INSTANCE = new StatisticsEventHandler();
    private readonly Object Lock = new Object();

    /// <summary>
    /// The inner map goes from statistic name to its aggregator.
    /// </summary>
    private IDictionary<AggregatorIdentifier, IDictionary<String, AbstractStatisticsAggregator>> statisticsAggregators
         = new LinkedDictionary<AggregatorIdentifier, IDictionary<String, AbstractStatisticsAggregator>>();

    private StatisticsEventHandler() {
    }

    /// <summary>
    /// Registers event handler to gather events and send them for processing
    /// if appropriate activity loggers are present.
    /// </summary>
    public static void Register() {
        EventManager.GetInstance().Register(INSTANCE);
        // The hook and timer helpers do nothing if already set up, so repeated calls do not add a
        // second exit handler or timer thread.
        StatisticsEventHandlerUtil.RegisterProcessAllShutdownHook();
        StatisticsEventHandlerUtil.RegisterTimedProcessing();
    }

    public void OnEvent(IEvent @event) {
        if (!(@event is AbstractStatisticsEvent)) {
            return;
        }
        AbstractStatisticsEvent statisticsEvent = (AbstractStatisticsEvent)@event;
        String moduleName = statisticsEvent.GetProductName();
        String licenseKey = null;
        // Events from the license key product are not tied to one license: they are aggregated
        // with a null license key if any loaded license file has statistics enabled for its
        // product.
        if (LicenseKeyProductData.GetInstance().GetProductName().Equals(moduleName)) {
            if (
                        LicenseFileService.GetLicenseFiles().Any(file =>
                            LicenseKeyReportingConfigurer.IsStatisticsEnabledForProduct(file.GetProduct()))) {
                AggregateDataFromStatisticsEvent(statisticsEvent, licenseKey, moduleName);
                return;
            }
        }
        else {
            // Other products are aggregated only when a license file exists for that product and
            // statistics are enabled for it; the file's key then becomes part of the aggregator
            // key, and otherwise the event is dropped.
            LicenseFile licenseFile = LicenseFileService.GetLicenseFileForProduct(moduleName);
            if (licenseFile != null
                && LicenseKeyReportingConfigurer.IsStatisticsEnabledForProduct(moduleName)) {
                licenseKey = licenseFile.GetKey();
                AggregateDataFromStatisticsEvent(statisticsEvent, licenseKey, moduleName);
                return;
            }
        }
    }

    internal static StatisticsEventHandler GetInstance() {
        return INSTANCE;
    }

    /// <summary>
    /// Unsubscribes, stops the exit hooks and the timer thread, and discards any unsent
    /// aggregations.
    /// </summary>
    internal static void Reset() {
        EventManager.GetInstance().Unregister(INSTANCE);
        StatisticsEventHandlerUtil.DisableShutdownHooks();
        StatisticsEventHandlerUtil.DisableTimedProcessing();
        lock (INSTANCE.Lock) {
            INSTANCE.statisticsAggregators.Clear();
        }
    }


    internal IDictionary<AggregatorIdentifier, IDictionary<String, AbstractStatisticsAggregator>> GetStatisticsAggregators() {
        return JavaCollectionsUtil.UnmodifiableMap(statisticsAggregators);
    }

    /// <summary>
    /// Copies the outer map and empties the live one in one locked step, so events arriving
    /// meanwhile start fresh aggregators instead of changing the batch being sent.
    /// </summary>
    internal IDictionary<AggregatorIdentifier, IDictionary<String, AbstractStatisticsAggregator>> CopyAndClearStatisticsAggregators
        () {
        IDictionary<AggregatorIdentifier, IDictionary<String, AbstractStatisticsAggregator>> copiedAggregators;
        lock (Lock) {
            copiedAggregators = new LinkedDictionary<AggregatorIdentifier, 
                IDictionary<String, AbstractStatisticsAggregator>>(statisticsAggregators);
            statisticsAggregators.Clear();
        }
        return copiedAggregators;
    }

    internal void MergeStatisticsAggregators(IDictionary<AggregatorIdentifier, IDictionary<String, AbstractStatisticsAggregator>> source) {
        lock (Lock) {
            // For an identifier present on both sides, the inner maps are combined by statistic
            // name, and for a shared name the current aggregator absorbs the returned one through
            // its Merge.
            MapUtil.Merge(this.statisticsAggregators, source, (map1, map2) => {
                MapUtil.Merge(map1, map2, (aggregator1, aggregator2) => {
                    aggregator1.Merge(aggregator2);
                    return aggregator1;
                });
                return map1;
            });
        }
    }

    private void AggregateDataFromStatisticsEvent(AbstractStatisticsEvent statisticsEvent,
        String licenseKey, String moduleName) {
        IList<String> statisticsNames = statisticsEvent.GetStatisticsNames();
        lock (Lock) {
            IDictionary<String, AbstractStatisticsAggregator> statisticsAndAggregatorMap;
            AggregatorIdentifier aggregatorIdentifier = new AggregatorIdentifier(licenseKey, moduleName);
            statisticsAndAggregatorMap = statisticsAggregators.Get(aggregatorIdentifier);
            if (statisticsAndAggregatorMap == null) {
                statisticsAndAggregatorMap = new LinkedDictionary<String, AbstractStatisticsAggregator>();
                statisticsAggregators.Put(aggregatorIdentifier, statisticsAndAggregatorMap);
            }
            foreach (String statisticName in statisticsNames) {
                AbstractStatisticsAggregator aggregator = statisticsAndAggregatorMap.Get(statisticName);
                // Aggregators are created lazily per statistic name; if the event returns none for
                // a name, that name is skipped and nothing is stored for it.
                if (aggregator == null) {
                    aggregator = statisticsEvent.CreateStatisticsAggregatorFromName(statisticName);
                    if (aggregator == null) {
                        continue;
                    }
                    statisticsAndAggregatorMap.Put(statisticName, aggregator);
                }
                aggregator.Aggregate(statisticsEvent);
            }
        }
    }


    /// <summary>
    /// The finalizer makes a last attempt to send, and any exception is swallowed so that none
    /// escapes from the finalizer thread.
    /// </summary>
    ~StatisticsEventHandler() {
        try {
            StatisticsEventSender.SendStatisticsOnExit();
        }
        catch (Exception) {
        }
    }


    /// <summary>
    /// Aggregator key compared by value on license key and product name, either of which may be
    /// null.
    /// </summary>
    internal class AggregatorIdentifier {
        private readonly String licenseKey;

        private readonly String moduleName;

        public AggregatorIdentifier(String licenseKey, String moduleName) {
            this.licenseKey = licenseKey;
            this.moduleName = moduleName;
        }

        public override bool Equals(Object o) {
            if (this == o) {
                return true;
            }
            if (o == null || GetType() != o.GetType()) {
                return false;
            }
            AggregatorIdentifier that = (AggregatorIdentifier)o;
            return object.Equals(licenseKey,  that.licenseKey) && object.Equals(moduleName,  that.moduleName);
        }

        public override int GetHashCode() {
            return JavaUtil.ArraysHashCode(licenseKey, moduleName);
        }

        public virtual String GetLicenseKey() {
            return licenseKey;
        }

        public virtual String GetModuleName() {
            return moduleName;
        }
    }
}
}
