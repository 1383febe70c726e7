/*
 * Answers whether a generated PDF should be opened afterwards, reading the open-PDF flag from the
 * data service settings on each call.
 */
using Common.Services.Settings;
using FluentPDF.Settings;

namespace WelveTia.Implementations.FluentPDF.Settings
{
    public class OpenAfterPrintSettings : IOpenAfterPrintSettings
    {
        private readonly IDataServiceSettings dataServiceSettings;

        public OpenAfterPrintSettings(IDataServiceSettings dataServiceSettings)
        {
            this.dataServiceSettings = dataServiceSettings;
        }

        public bool OpenPdfAfterClose()
        {
            return dataServiceSettings.GetOpenPdf();
        }
    }
}
