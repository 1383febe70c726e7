/*
 * Base for license configuration events that runs their work under one process-wide lock and gives
 * subclasses the reporting handler and the license-aware product processors. The sealed DoAction
 * takes the lock and then calls DoSynchronizedAction, so the logic of any two subclass events
 * never runs at the same time.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Actions;
using iText.Commons.Actions.Processors;
using iText.Licensing.Base.Actions;

namespace iText.Licensing.Base.Reporting {
public abstract class AbstractLicenseConfigurationEvent : AbstractITextConfigurationEvent {
    private static readonly Object LOCK = new Object();

    protected internal AbstractLicenseConfigurationEvent() : base() {
    }

    protected override sealed void DoAction() {
        lock (LOCK) {
            DoSynchronizedAction();
        }
    }

    protected internal virtual IReportingHandler GetReportingHandler() {
        return ReportingHandlerKeeper.GetReportingHandler();
    }
    /// <summary>
    /// Keeps only the processors that are LicenseITextProductEventProcessor instances, under their
    /// original keys, and returns a read-only view of that filtered map.
    /// </summary>
    protected internal virtual IDictionary<String, LicenseITextProductEventProcessor> GetLicenseProcessors() {
        IDictionary<String, ITextProductEventProcessor> processors = GetProcessors();
        IDictionary<String, LicenseITextProductEventProcessor> licenseProcessors =
            new Dictionary<String, LicenseITextProductEventProcessor>();
        foreach (var entry in processors) {
            if (entry.Value is LicenseITextProductEventProcessor) {
                licenseProcessors.Put(entry.Key, (LicenseITextProductEventProcessor) entry.Value);
            }
        }
        return Util.CollectionUtil.UnmodifiableMap(licenseProcessors);
    }

    protected internal abstract void DoSynchronizedAction();
}
}
