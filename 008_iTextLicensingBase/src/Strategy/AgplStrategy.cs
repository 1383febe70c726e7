/*
 * Reacts to a failed licensing check either by switching a known product to its AGPL mode or by
 * throwing. OnFailure and OnSuccess only set a volatile flag; OnProcessing reads it and does
 * nothing while it is true.
 */
using System;
using Microsoft.Extensions.Logging;
using iText.Commons;
using iText.Commons.Actions;
using iText.Licensing.Base.Exceptions;

namespace iText.Licensing.Base.Strategy {
    internal sealed class AgplStrategy : IStrategy {
        private static readonly ILogger LOGGER = ITextLogManager.GetLogger(typeof(AgplStrategy));

        private readonly String exceptionMessage;

        private readonly String switchedMessage;

        private readonly String productName;

        /// <summary>Has the state been successful since the last invocation of the OnProcessing method.</summary>
        private volatile bool isSuccessState = true;

        public AgplStrategy(String exceptionMessage, String switchedMessage, String productName) {
            this.exceptionMessage = exceptionMessage;
            this.switchedMessage = switchedMessage;
            this.productName = productName;
        }

        public void OnFailure() {
            isSuccessState = false;
        }

        public void OnSuccess() {
            isSuccessState = true;
        }

        public void OnProcessing() {
            if (isSuccessState) {
                return;
            }
            // A product name found in ProductNameConstant.PRODUCT_NAMES gets a warning and has its
            // license unloaded; any other name throws LicenseKeyException. The flag is not reset
            // here, so each later OnProcessing before an OnSuccess repeats this.
            if (ProductNameConstant.PRODUCT_NAMES.Contains(productName)) {
                LOGGER.LogWarning(switchedMessage);
                LicenseKey.UnloadLicenseForProduct(productName);
                return;
            }
            throw new LicenseKeyException(exceptionMessage);
        }
    }
}
