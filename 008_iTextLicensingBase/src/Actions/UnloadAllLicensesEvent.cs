/*
 * Goes through the product names in the map of licence processors and removes the processor kept
 * for each product found there.
 */
using System;
using iText.Licensing.Base.Reporting;

namespace iText.Licensing.Base.Actions {
    /// <summary>Unloads every loaded licence file.</summary>
    public sealed class UnloadAllLicensesEvent : AbstractLicenseConfigurationEvent {
        protected internal override void DoSynchronizedAction() {
            foreach (String productName in GetLicenseProcessors().Keys) {
                RemoveProcessor(productName);
            }
        }
    }
}
