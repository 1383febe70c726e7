/*
 * Collects, per product name, the distinct license keys seen while licensing usage events are
 * processed. Each accepted event takes the license files from LicenseFileService and adds every
 * key under its product. Merge folds another aggregator's map into this one, with both writers
 * holding the same Lock. RetrieveAggregation exposes the map through a read-only wrapper.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Actions;
using iText.Commons.Utils;
using iText.Licensing.Base.Licensefile;

namespace iText.Licensing.Base.Statistics {
    internal sealed class LicenseKeysStatisticsAggregator : AbstractStatisticsAggregator {
        /// <summary>
        /// Maps product name to keys, keeping first-seen order and dropping duplicate keys: two
        /// license files for product P with keys k1 and k2 give {P: [k1, k2]}, however many events
        /// repeat them.
        /// </summary>
        private readonly IDictionary<String, ICollection<String>> productsAndKeys = new LinkedDictionary<String, ICollection<String>>();

        private readonly Object Lock = new System.Object();

        public override void Aggregate(AbstractStatisticsEvent @event) {
            // Other statistics events contribute nothing.
            if (!(@event is LicensingUsageStatisticsEvent)) {
                return;
            }

            foreach (LicenseFile licenseFile in LicenseFileService.GetLicenseFiles()) {
                String product = licenseFile.GetProduct();
                String key = licenseFile.GetKey();

                lock (Lock) {
                    // The lock covers lookup-then-create, so concurrent events cannot create two
                    // sets for the same product.
                    ICollection<String> keys = LicenseKeyExtensions.Get(productsAndKeys, product);
                    if (keys == null) {
                        keys = new LinkedHashSet<String>();
                        LicenseKeyExtensions.Put(productsAndKeys, product, keys);
                    }
                    keys.Add(key);
                }
            }
        }

        public override Object RetrieveAggregation() {
            return JavaCollectionsUtil.UnmodifiableMap(productsAndKeys);
        }

        public override void Merge(AbstractStatisticsAggregator aggregator) {
            if (!(aggregator is LicenseKeysStatisticsAggregator)) {
                return;
            }

            IDictionary<String, ICollection<String>> filesAndStatsMap = ((LicenseKeysStatisticsAggregator) aggregator)
                .productsAndKeys;

            lock (Lock) {
                MapUtil.Merge(productsAndKeys, filesAndStatsMap,
                    (el1, el2) => {
                        LicenseKeyExtensions.AddAll(el1, el2);
                        return el1;
                    });
            }
        }
    }
}
