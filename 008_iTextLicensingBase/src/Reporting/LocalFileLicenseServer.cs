/*
 * Acts as an ILicenseServer that writes usage to local report files through
 * AbstractLocalFileServer and derives remaining limits from an in-memory tally of reported events.
 * The tally is keyed by license key, then product, then event type. It grows after each successful
 * Write. It is rebuilt in the ProcessMetadata and ProcessLine overrides, and cleared by
 * ResetSequenceData and SetNewFileSequenceData. CalculateSequenceData turns it into the file's
 * sequence data. GetInstance creates or refreshes the single instance and then writes a
 * health-check usage record, so a failing write shows up at once as LicenseKeyException.
 * HealthCheck reports HEALTHY without checking anything.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Reporting.Volume;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base.Reporting {
    /// <summary>
    /// The
    /// <see cref="ILicenseServer"/>
    /// that writes to the local file instead of sending to remote service.
    /// </summary>
    internal sealed class LocalFileLicenseServer : AbstractLocalFileServer<ProductUsage>, ILicenseServer {
        /// <summary>
        /// Key in the file's sequence data under which CalculateSequenceData stores the tally and
        /// ProcessMetadata reads it back.
        /// </summary>
        public const String ALREADY_REPORTED_DATA_KEY = "alreadyReportedData";

        /// <summary>
        /// Text returned by GetDisclaimer for the report file.
        /// </summary>
        public const String DISCLAIMER =
                "Please note that the information collected by iText Volume Reporting Mechanism is in human-readable form and available for inspection right in this file. The Volume Records contain timestamps and hashes which do not contain meaningful information about the environment and are used purely for technical purposes. Please refer to the SLA at https://vendor.example/legal";

        /// <summary>
        /// File name prefix and extension returned by GetReportFilePrefix and
        /// GetReportFileExtension.
        /// </summary>
        public const String REPORT_FILE_PREFIX = "itext_volume_data_";

        public const String REPORT_FILE_EXTENSION = "ulvd";

        /// <summary>
        /// The shared instance. ResetInstance sets it to null, so the next GetInstance builds a
        /// fresh one with an empty tally.
        /// </summary>
        private static LocalFileLicenseServer instance;

        /// <summary>
        /// The first call constructs the instance; later calls call UpdateConfig on the existing
        /// one. Both paths then write a health-check usage stamped with the helper's current time.
        /// Any exception from that write is wrapped in LicenseKeyException, and the instance is not
        /// returned.
        /// </summary>
        internal static LocalFileLicenseServer GetInstance() {
            if (instance == null) {
                instance = new LocalFileLicenseServer();
            } else {
                instance.UpdateConfig();
            }
            // At the moment of the call when the instance is created and all config is updated, we make a check that
            // the volume data can be written. This is a type of "health check".
            try {
                IList<ProductUsage> volumeDataList = VolumeDataAggregator.CreateHealthCheckUsage(
                    LocalFileServerHelperKeeper.GetHelper().GetCurrentTime());
                instance.Write(volumeDataList);
            } catch (Exception e) {
                throw new LicenseKeyException(
                    MessageFormatUtil.Format("Health check writing failed. Exception message: \"{0}\".",
                    e.Message), e);
            }
            return instance;
        }

        /// <summary>
        /// Sequence ID format:
        /// licenseKey -> productName -> eventType -> amount of events
        /// </summary>
        private readonly IDictionary<String, IDictionary<String, IDictionary<String, AtomicLong>>> reportedEvents =
            new ConcurrentDictionary<String, IDictionary<String, IDictionary<String, AtomicLong>>>();

        private LocalFileLicenseServer() {
        }

        /// <summary>
        /// Writes
        /// <see cref="iText.Licensing.Base.Reporting.Volume.ProductUsage"/>
        /// to the local file.
        /// </summary>
        /// <param name="usageList">list of ProductUsage packages</param>
        /// <returns>true if the volume data list was successfully written to the file or false otherwise.</returns>
        public bool Write(IList<ProductUsage> usageList) {
            // The tally is updated only when WriteData reports success, so it counts only usage
            // that was written.
            bool success = WriteData(usageList);
            if (success) {
                UpdateReportedEvents(usageList);
            }
            return success;
        }
        
        /// <summary>
        /// For each request, every event type other than "default" gets its limit minus the events
        /// already reported (0 if none). Each reported event type with no limit of its own gets the
        /// default limit minus its count. Example: limits {"sign": 100, "default": 50} with
        /// reported {"sign": 30, "stamp": 5} give sign 70 and stamp 45. Results can be negative
        /// once usage exceeds a limit.
        /// </summary>
        public IList<ProductLimitsResponse> GetRemainingEvents(IList<ProductLimitsRequest> requestList) {
            IList<ProductLimitsResponse> responseList = new List<ProductLimitsResponse>(requestList.Count);
            foreach (var productLimitsRequest in requestList) {
                IDictionary<String, AtomicLong> reportedEventsForProduct =
                        GetReportedEventsForProduct(productLimitsRequest.GetLicenseKey(),
                                                    productLimitsRequest.GetProductName());
                IDictionary<String, long?> limits =
                        new LinkedDictionary<String, long?>();
                IDictionary<String, long?> limitRequest = productLimitsRequest.GetLimits();
                foreach (KeyValuePair<String, long?> idLimit in limitRequest) {
                    String eventType = idLimit.Key;
                    // "default" is not an event type of its own; it is applied below only to
                    // reported events that have no explicit limit.
                    if ("default".Equals(eventType)) {
                        continue;
                    }
                    long eventAmount =
                            reportedEventsForProduct.ContainsKey(eventType)
                                    ? reportedEventsForProduct.Get(eventType).Get()
                                    : 0;
                    limits.Put(eventType, idLimit.Value - eventAmount);
                }
                long? defaultLimit = limitRequest.Get("default");
                // Without a default limit, reported event types that have no explicit limit are
                // left out of the response.
                if (defaultLimit != null) {
                    foreach (KeyValuePair<String, AtomicLong> eventNameValue in reportedEventsForProduct) {
                        String eventType = eventNameValue.Key;
                        if (!limitRequest.ContainsKey(eventType)) {
                            limits.Put(eventType,
                                       defaultLimit - reportedEventsForProduct.Get(
                                        eventType).Get());
                        }
                    }
                }
                ProductLimitsResponse response =
                        new ProductLimitsResponse(productLimitsRequest.GetLicenseKey(),
                                                  productLimitsRequest.GetProductName(), limits);
                responseList.Add(response);
            }
            return responseList;
        }

        public LicenseServerHealthStatus HealthCheck() {
            return LicenseServerHealthStatus.HEALTHY;
        }

        protected internal override String GetDisclaimer() {
            return DISCLAIMER;
        }

        protected internal override String GetReportFilePrefix() {
            return REPORT_FILE_PREFIX;
        }

        protected internal override String GetReportFileExtension() {
            return REPORT_FILE_EXTENSION;
        }

        /// <summary>
        /// After the base processing, the tally is cleared and, if the sequence data holds the
        /// reported-data key, rebuilt from it with fresh concurrent dictionaries. Otherwise the
        /// tally stays empty.
        /// </summary>
        protected internal override void ProcessMetadata(ReportMetadata metadata) {
            base.ProcessMetadata(metadata);
            Clear();
            IDictionary<String, Object> sequence = metadata.GetSequenceData();
            if (sequence == null || sequence.Get(ALREADY_REPORTED_DATA_KEY) == null) {
                return;
            }
            foreach (var licenseKeyEntry in PortingUtils.CastJsonObjectToAlreadyReportedData(sequence.Get(ALREADY_REPORTED_DATA_KEY))) {

                IDictionary<string, IDictionary<string, AtomicLong>> productToEventToAmount = 
                    new ConcurrentDictionary<string, IDictionary<string, AtomicLong>>();
                reportedEvents.Put(licenseKeyEntry.Key, productToEventToAmount);
                foreach (var productEntry in licenseKeyEntry.Value) {
                    IDictionary<string, AtomicLong> eventToAmount = 
                        new ConcurrentDictionary<string, AtomicLong>();
                    productToEventToAmount.Put(productEntry.Key, eventToAmount);
                    foreach (var eventEntry in productEntry.Value) {
                        eventToAmount.Put(eventEntry.Key, new AtomicLong(eventEntry.Value.Value));
                    }
                }

            }
        }

        /// <summary>
        /// A line that is just a JSON string holds no usage and is skipped. Every other line must
        /// deserialize to DataWithHash of ProductUsage, and its usage is added to the tally; a null
        /// result throws LicenseKeyException.
        /// </summary>
        protected internal override void ProcessLine(string json) {
            base.ProcessLine(json);
            if (json.StartsWith("\"") && json.EndsWith("\"")) {
                return;
            }
            DataWithHash<ProductUsage> line = JsonUtil.DeserializeFromString<DataWithHash<ProductUsage>>(json);
            if (line == null) {
                throw new LicenseKeyException("Unable to deserialize report file data line.");
            }
            UpdateReportedEvents(line.GetData());
        }

        /// <summary>
        /// The tally is cleared together with the base sequence state, so counts from a discarded
        /// sequence or a previous file do not carry over.
        /// </summary>
        protected internal override void ResetSequenceData() {
            Clear();
            base.ResetSequenceData();
        }

        protected internal override void SetNewFileSequenceData() {
            Clear();
            base.SetNewFileSequenceData();
        }

        /// <summary>
        /// Copies the live AtomicLong tally into plain values in sorted dictionaries, so the same
        /// tally always gives the same key order. Returns null when no license key has been
        /// recorded, which leaves the reported-data key out of the sequence data.
        /// </summary>
        protected internal override IDictionary<string, object> CalculateSequenceData() {
            IDictionary<string, IDictionary<string, IDictionary<string, long?>>> processedReportedEvents =
                new SortedDictionary<string, IDictionary<string, IDictionary<string, long?>>>();
            foreach (var licenseKeyEntry in reportedEvents) {

                IDictionary<string, IDictionary<string, long?>> productToEventToAmount =
                    new SortedDictionary<string, IDictionary<string, long?>>();
                processedReportedEvents.Put(licenseKeyEntry.Key, productToEventToAmount);
                foreach (var productEntry in licenseKeyEntry.Value) {
                    IDictionary<string, long?> eventToAmount = new SortedDictionary<string, long?>();
                    productToEventToAmount.Put(productEntry.Key, eventToAmount);
                    foreach (var eventEntry in productEntry.Value) {
                        eventToAmount.Put(eventEntry.Key, eventEntry.Value.Get());
                    }
                }

            }

            if (processedReportedEvents.IsEmpty()) {
                return null;
            }
            IDictionary<String, Object> sequence = new SortedDictionary<String, Object>();
            sequence.Put(ALREADY_REPORTED_DATA_KEY, processedReportedEvents);
            
            return sequence;
        }
        
        /// <summary>
        /// Clears the cache of the local file server.
        /// </summary>
        internal static void ResetInstance() {
            // Only drops the reference; an existing instance and its tally are not cleared.
            instance = null;
        }

        /// <summary>
        /// Clears the cache of reported events
        /// </summary>
        private void Clear() {
            if (reportedEvents != null) {
                reportedEvents.Clear();
            }
        }
        
        /// <summary>
        /// Returns an empty map when the license key or product is unknown. Limit calculation then
        /// treats every count as 0, and the default-limit loop adds nothing.
        /// </summary>
        private IDictionary<String, AtomicLong> GetReportedEventsForProduct(String licenseKey, String productName) {
            IDictionary<String, IDictionary<String, AtomicLong>> licenseKeyReportedEvents =
                    reportedEvents.Get(licenseKey);
            IDictionary<String, AtomicLong> reportedEventsForProduct = null;
            if (licenseKeyReportedEvents != null) {
                reportedEventsForProduct = licenseKeyReportedEvents.Get(productName);
            }
            if (reportedEventsForProduct == null) {
                reportedEventsForProduct = CollectionUtil.EmptyMap<String, AtomicLong>();
            }
            return reportedEventsForProduct;
        }

        /// <summary>
        /// Creates missing license key and product levels on demand, then adds each event amount to
        /// the existing counter or starts a new one. Example: a stored "sign" count of 30 plus a
        /// usage of 5 gives 35.
        /// </summary>
        private void UpdateReportedEvents(IList<ProductUsage> usageList) {
            foreach (var productUsage in usageList) {
                IDictionary<String, IDictionary<String, AtomicLong>> productToEventToAmount =
                        reportedEvents.Get(productUsage.GetLicenseKey());
                if (productToEventToAmount == null) {
                    productToEventToAmount =
                            new ConcurrentDictionary<String, IDictionary<String, AtomicLong>>();
                    reportedEvents.Put(productUsage.GetLicenseKey(), productToEventToAmount);
                }
                IDictionary<String, AtomicLong> eventToAmount =
                        productToEventToAmount.Get(productUsage.GetProductName());
                if (eventToAmount == null) {
                    eventToAmount = new ConcurrentDictionary<string, AtomicLong>();
                    productToEventToAmount.Put(productUsage.GetProductName(), eventToAmount);
                }

                foreach (var eventAmountEntry in productUsage.GetEvents()) {
                    long? amount = eventAmountEntry.Value;
                    long eventPackageAmount = amount.Value;
                    String eventType = eventAmountEntry.Key;

                    if (eventToAmount.ContainsKey(eventType)) {
                        eventToAmount.Get(eventType).Add(eventPackageAmount);
                    } else {
                        eventToAmount.Put(eventType,
                                                            new AtomicLong(eventPackageAmount));
                    }
                }
            }
        }

    }
}
