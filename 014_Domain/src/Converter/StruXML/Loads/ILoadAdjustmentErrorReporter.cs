/*
 * Records equilibrium errors by load Guid and element name, shown immediately or together later.
 */
using System;

namespace Domain.Converter.StruXML.Loads
{
    public interface ILoadAdjustmentErrorReporter
    {
        bool ShowImmediately { get; set; }

        void ReportEquilibriumError(Guid loadGuid, string elementName);

        void ShowAccumulatedErrors();
    }
}
