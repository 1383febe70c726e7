/*
 * Central document settings: groups of sub-settings exposed as read-only properties, plus
 * language, program version, tool-tip, Excel-export and layer-button options.
 */
namespace FluentPDF.Settings
{
    using Decimals;
    using ProjectInformation;
    using Sizes;
    using Sections;
    using FluentPDF.Common;
    using Header;
    using Javascript;
    using FluentPDF.Enum;
    using Watermark;
    public interface ISettings : IFluentInterface
    {
        IDecimalSettings Decimal { get; }
        ISizes Sizes { get; }
        ISectionSettings Section { get; }
        ICompanyInformation CompanyInformation { get; }
        IHeaderSettings Header { get; }
        IJavaScriptOpenActionSettings JavaScriptCommands { get; }

        IWatermark Watermark { get; }

        /// <summary>
        /// These setters return ISettings, not IPdfBuilder, so a chain stays inside the settings.
        /// </summary>
        ISettings SetLanguage(Languages language);

        ISettings SetProgramVersion(string programVersion);

        ISettings SetPrintToolTips(bool printToolTips);

        ISettings SetAddExcel(bool addExcelExport);

        ISettings SetPrintLayerButtons(bool printLayerButtons);

        /// <summary>
        /// These getters mirror the setters above one-to-one.
        /// </summary>
        Languages GetLanguage();

        string GetProgramVersion();

        bool GetPrintToolTips();

        bool GetAddExcel();

        bool GetPrintLayerButtons();
    }
}
