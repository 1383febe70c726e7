/*
 * Tracks how many events each licensed product may still report and answers whether an event of a
 * given type is still within its limit. Remaining counts come from the license server and are
 * cached as license key, then product, then event type, then count; when a count is missing, the
 * license file's initial limit is used instead. Refreshes run under one lock and are throttled by
 * a WaitTime interval measured from lastUpdatedTime. HasLeftLimit starts them in the background,
 * GetRemainingEvents runs a throttled one synchronously, and ForceUpdateRemainingEvents runs one
 * with no throttling. The outcome of the last refresh is passed to the
 * TimeWrapperStrategiesProcessor before each event check.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting.Resultprocessor;
using iText.Licensing.Base.Reporting.Serverstatus;
using iText.Licensing.Base.Reporting.Volume;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base.Reporting
{
    internal sealed class LimitManager
    {
        /// <summary>
        /// Relative time in milliseconds when the last refresh finished or was given up. It starts
        /// at construction time, so the first scheduled refresh waits a full wait interval.
        /// </summary>
        private readonly AtomicLong lastUpdatedTime;
        private readonly ILicenseServer server;
        private readonly TimeWrapperStrategiesProcessor resultProcessor;
        /// <summary>
        /// Throttle interval for scheduled refreshes. A success resets it, and a failed scheduled
        /// refresh calls IncreaseWaitTime.
        /// </summary>
        private readonly WaitTime waitTime;

        private readonly Object updateEventsLock = new Object();

        /// <summary>
        /// Keyed by license key, then product name, then event type, holding the remaining event
        /// count. UpdateLimitCache clears and refills it on every completed refresh.
        /// </summary>
        private readonly IDictionary<String, IDictionary<String, IDictionary<String, long?>>> limitsCache =
                new ConcurrentDictionary<String, IDictionary<String, IDictionary<String, long?>>>();
        /// <summary>
        /// Volatile because it is written under updateEventsLock but read without the lock in
        /// HasLeftLimit.
        /// </summary>
        private volatile bool lastUpdatedWasSuccess = true;

        internal LimitManager(ILicenseServer server, long initialWaitTimeMillis, long maxWaitTimeMillis,
                              TimeWrapperStrategiesProcessor resultProcessor) {
            this.server = server;
            this.waitTime = new WaitTime(initialWaitTimeMillis, maxWaitTimeMillis);
            this.resultProcessor = resultProcessor;
            lastUpdatedTime = new AtomicLong(SystemUtil.GetRelativeTimeMillis());
        }

            /// <summary>
            /// If the processor's last call for this product and event is older than the last
            /// refresh, that refresh's success or failure is replayed to it first. If
            /// OnEventProcessing throws LicenseKeyException, a forced refresh is tried, its errors
            /// are ignored, and processing is retried once; a second failure propagates to the
            /// caller. A background refresh may then start, and the result compares the cached or
            /// initial count with zero, so a count of 0 gives false.
            /// </summary>
            internal bool HasLeftLimit(LicenseFile licenseFile, String eventType) {
            String product = licenseFile.GetProduct();
            if (resultProcessor.GetLastMethodCallTime(product, eventType) < lastUpdatedTime.Get()) {
                if (lastUpdatedWasSuccess) {
                    resultProcessor.OnSuccess(product, eventType);
                } else {
                    resultProcessor.OnFailure(product, eventType);
                }
            }
            try {
                resultProcessor.OnEventProcessing(product, eventType);
            } catch (LicenseKeyException) {
                try {
                    ForceUpdateRemainingEvents();
                } catch (Exception) {
                }
                resultProcessor.OnEventProcessing(product, eventType);
            }
            UpdateRemainingEventsAsync();
            return ExtractRemainingEventsFromCacheForEvent(licenseFile, eventType) > 0;
        }

        /// <summary>
        /// The refresh is throttled: inside the wait interval the current cache is returned
        /// unchanged, but a due refresh that fails throws LicenseKeyException to the caller.
        /// </summary>
        internal IDictionary<String, long?> GetRemainingEvents(LicenseFile licenseFile) {
            UpdateRemainingEvents(true);
            return ExtractRemainingEventsFromCache(licenseFile);
        }

        internal void ForceUpdateRemainingEvents() {
            UpdateRemainingEvents(false);
        }

        internal long GetLastUpdatedTime() {
            return lastUpdatedTime.Get();
        }

        /// <summary>
        /// Only one refresh runs at a time. When scheduled is true, a call that arrives within the
        /// wait interval does nothing, which also collapses several background threads started
        /// together into one request.
        /// </summary>
        private void UpdateRemainingEvents(bool scheduled) {
            lock (updateEventsLock) {
                if (scheduled && !HasProcessingTimeCome()) {
                    return;
                }

                var productLimitsRequestList = PrepareRequestList();
                // With no requests to send, the server is not contacted and neither the cache nor
                // the timestamps change.
                if (productLimitsRequestList.IsEmpty()) {
                    return;
                }
                
                IList<ProductLimitsResponse> responseList;
                try {
                    responseList = server.GetRemainingEvents(productLimitsRequestList);
                    lastUpdatedWasSuccess = true;
                    waitTime.ResetTime();
                    lastUpdatedTime.Set(SystemUtil.GetRelativeTimeMillis());
                } catch (Exception exception) {
                    // A failure counts as success when the health check reports
                    // UNHEALTHY_ON_SERVER_SIDE. In that case the cache is cleared through an empty
                    // response list, and lookups fall back to the license files' initial limits.
                    lastUpdatedWasSuccess = server.HealthCheck() ==
                                            LicenseServerHealthStatus.UNHEALTHY_ON_SERVER_SIDE;
                    if (lastUpdatedWasSuccess) {
                        responseList = new List<ProductLimitsResponse>();
                        waitTime.ResetTime();
                        lastUpdatedTime.Set(SystemUtil.GetRelativeTimeMillis());
                    } else {
                        // Only scheduled refreshes move the timestamp on failure, so a failed
                        // forced refresh leaves the next scheduled one due at once.
                        if (scheduled) {
                            waitTime.IncreaseWaitTime();
                            lastUpdatedTime.Set(SystemUtil.GetRelativeTimeMillis());
                        }
                        throw new LicenseKeyException("Unable to get license file limits.", exception);
                    }
                }
                UpdateLimitCache(responseList);
            }
        }

        /// <summary>
        /// The time check here runs without the lock, and the thread checks it again under the
        /// lock. Exceptions from the thread are swallowed, and IsBackground keeps the thread from
        /// holding the process open.
        /// </summary>
        private void UpdateRemainingEventsAsync() {
            if (HasProcessingTimeCome()) {
                var thread = new Thread(
                    () => {
                        try {
                            UpdateRemainingEvents(true);
                        } catch (Exception) {
                        }
                    }
                ) {
                    IsBackground = true
                };
                thread.Start();
            }
        }

        private bool HasProcessingTimeCome() {
            // Example: with the last update at 1000 and a wait time of 5000, the check is false at
            // 6000 (5000 is not greater than 5000) and true at 6001.
            return SystemUtil.GetRelativeTimeMillis() - lastUpdatedTime.Get() > waitTime.GetTime();
        }

        /// <summary>
        /// Looks in the cache first; if the event type is not there, uses the license file's limit
        /// for that event type, or else its "default" limit. Example: with limits {"default": 100}
        /// and nothing cached for "sign", the result is 100. If neither limit exists, or the chosen
        /// one has no initial limit, LicenseKeyException is thrown.
        /// </summary>
        private long ExtractRemainingEventsFromCacheForEvent(LicenseFile licenseFile, String eventType)
        {
            var remainingEvents = ExtractRemainingEventsFromCache(licenseFile);
            if (remainingEvents.ContainsKey(eventType))
            {
                return remainingEvents.Get(eventType).Value;
            }

            var limits = licenseFile.GetLimits();
            Limit limit = null;
            if (limits.ContainsKey(eventType))
            {
                limit = limits.Get(eventType);
            }
            else if (limits.ContainsKey("default"))
            {
                limit = limits.Get("default");
            }

            if (limit == null || limit.GetInitialLimit() == null)
            {
                throw new LicenseKeyException(MessageFormatUtil.Format(
                    "Unable to extract remaining events for \"{0}\" type of event \"{1}\" product.", eventType,
                    licenseFile.GetProduct()));
            }

            return limit.GetInitialLimit().Value;
        }

        /// <summary>
        /// Returns a read-only view of the cached counts for this license key and product, or a new
        /// empty dictionary when either level is missing.
        /// </summary>
        private IDictionary<String, long?> ExtractRemainingEventsFromCache(LicenseFile licenseFile) {
            IDictionary<String, IDictionary<String, long?>> limits = limitsCache.Get(licenseFile.GetKey());
            if (limits == null)
            {
                return new Dictionary<String, long?>();
            }
            IDictionary<String, long?> productLimits = limits.Get(licenseFile.GetProduct());
            if (productLimits != null)
            {
                return CollectionUtil.UnmodifiableMap(productLimits);
            }
            return new Dictionary<String, long?>();
        }

        private void UpdateLimitCache(IList<ProductLimitsResponse> responseList) {
            limitsCache.Clear();
            foreach (var productLimitsResponse in responseList) {
                LicenseFile licenseFile =
                        LicenseFileService.GetLicenseFileForProduct(productLimitsResponse.GetProductName());
                // Responses for a product with no loaded license file, or whose key differs from
                // that file's current key, are dropped. Their counts then fall back to initial
                // limits.
                if (licenseFile == null || !licenseFile.GetKey().Equals(productLimitsResponse.GetLicenseKey())) {
                    continue;
                }
                IDictionary<String, long?> actualLimits =
                        new ConcurrentDictionary<String, long?>(
                          LimitsUtils.GetActualLimits(licenseFile, productLimitsResponse));

                IDictionary<String, IDictionary<String, long?>> licenseKeyLimits = limitsCache.Get(
                        productLimitsResponse.GetLicenseKey());
                if (licenseKeyLimits == null) {
                    licenseKeyLimits = new ConcurrentDictionary<String, IDictionary<String, long?>>();
                    limitsCache.Put(productLimitsResponse.GetLicenseKey(), licenseKeyLimits);
                }
                licenseKeyLimits.Put(productLimitsResponse.GetProductName(), actualLimits);
            }
        }

        /// <summary>
        /// License files for which LimitsUtils builds no request (null) are left out, so the list
        /// can be empty.
        /// </summary>
        private IList<ProductLimitsRequest> PrepareRequestList() {
            IList<LicenseFile> licenseFiles = LicenseFileService.GetLicenseFiles();
            IList<ProductLimitsRequest> productLimitsRequestList = new List<ProductLimitsRequest>(licenseFiles.Count);
            foreach (var licenseFile in licenseFiles) {
                ProductLimitsRequest productLimitsRequest = LimitsUtils.PrepareLeftLimitsRequest(licenseFile);
                if (productLimitsRequest == null) {
                    continue;
                }
                productLimitsRequestList.Add(productLimitsRequest);
            }
            return productLimitsRequestList;
        }
    }
}
