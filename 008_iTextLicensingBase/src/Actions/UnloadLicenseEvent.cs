/*
 * Removes the licence processor of the one product named at construction, when the processor map
 * holds one for it.
 */
using System;
using iText.Licensing.Base.Reporting;

namespace iText.Licensing.Base.Actions {
    /// <summary>Unloads the licence file of one product.</summary>
    public sealed class UnloadLicenseEvent : AbstractLicenseConfigurationEvent {
        private readonly String productName;

        public UnloadLicenseEvent(String productName) {
            this.productName = productName;
        }

        protected internal override void DoSynchronizedAction() {
            // An unknown or already unloaded product name is skipped, so this event then changes
            // nothing.
            if (GetLicenseProcessors().ContainsKey(productName)) {
                RemoveProcessor(productName);
            }
        }
    }
}
