using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Settings.Decimals;
using FluentPDF.Settings.Header;
using FluentPDF.Settings.Javascript;
using FluentPDF.Settings.ProjectInformation;
using FluentPDF.Settings.Sections;
using FluentPDF.Settings.Sizes;
using FluentPDF.Settings.Watermark;

namespace FluentPDF.Settings;

/// <summary>
/// Build class used to setup different settings of the pdf e.g. print tooltip, etc.
/// </summary>
internal sealed class Settings : ISettings
{
    /// <summary>
    /// Fluent setters return this so calls can be chained; each getter returns the last value set.
    /// </summary>
    private string programVersion;
    private readonly HeaderSettings headerSettings;
    private readonly JavaScriptOpenActionSettings javaScriptCommands;
    private FluentPDF.Enum.Languages translationLanguage = FluentPDF.Enum.Languages.enGB;
    private bool printToolTips = true;
    private bool printLayerButtons = true;
    private bool exportExcelActions;

    /// <summary>
    /// Wires all sub-settings to the builder and registers page numbering on every new page. The
    /// page number builder is cleared first, so it stays null until HeaderEndBuilder exists and can
    /// be handed the header settings.
    /// </summary>
    internal Settings(iTextBuilder pdfBuilder)
    {
        pdfBuilder.PageNumberBuilder = null;
        Decimal = new DecimalSettings();
        Sizes = new Sizes.Sizes(pdfBuilder);
        Section = new SectionSettings();
        CompanyInformation = new CompanyInformation();

        headerSettings = new HeaderSettings(pdfBuilder);
        javaScriptCommands = new JavaScriptOpenActionSettings(pdfBuilder);
        Watermark = new Watermark.Watermark(pdfBuilder);

        // Both builders share the same HeaderSettings instance, so header options changed later
        // are seen at page start.
        pdfBuilder.HeaderEndBuilder = new HeaderEndBuilder(pdfBuilder, headerSettings);
        pdfBuilder.PageNumberBuilder = new PageNumberBuilder(pdfBuilder, headerSettings);
        // Registered for StartPdfPage, so page numbers are drawn on every page created after this
        // point only.
        pdfBuilder.PdfDocument.AddEventHandler("StartPdfPage", pdfBuilder.PageNumberBuilder);
    }

    public IDecimalSettings Decimal { get; }

    public ISizes Sizes { get; }

    public ISectionSettings Section { get; }

    public ICompanyInformation CompanyInformation { get; }

    public IHeaderSettings Header => headerSettings;

    public IJavaScriptOpenActionSettings JavaScriptCommands => javaScriptCommands;

    public IWatermark Watermark { get; }

    /// <summary>
    /// Choose a language from Languages.
    /// UK is default, but then all predefined texts will be written in English.
    /// </summary>
    public ISettings SetLanguage(FluentPDF.Enum.Languages language)
    {
        translationLanguage = language;

        return this;
    }

    /// <summary>
    /// Set the program version
    /// </summary>
    public ISettings SetProgramVersion(string inputProgramVersion)
    {
        programVersion = inputProgramVersion;

        return this;
    }

    /// <summary>
    /// Choose to print tooltips or not
    /// </summary>
    public ISettings SetPrintToolTips(bool inputPrintToolTips)
    {
        printToolTips = inputPrintToolTips;

        return this;
    }

    /// <summary>
    /// Choose to add excel export actions or not
    /// </summary>
    public ISettings SetAddExcel(bool addExcelExport)
    {
        exportExcelActions = addExcelExport;

        return this;
    }

    /// <summary>
    /// Choose to print layer buttons or not
    /// </summary>
    public ISettings SetPrintLayerButtons(bool inputPrintLayerButtons)
    {
        printLayerButtons = inputPrintLayerButtons;

        return this;
    }

    public FluentPDF.Enum.Languages GetLanguage()
    {
        return translationLanguage;
    }

    public string GetProgramVersion()
    {
        return programVersion;
    }

    public bool GetPrintToolTips()
    {
        return printToolTips;
    }

    public bool GetAddExcel()
    {
        return exportExcelActions;
    }

    public bool GetPrintLayerButtons()
    {
        return printLayerButtons;
    }

    /// <summary>
    /// Should be called before the document is closed but after all configurations have been performed.
    /// </summary>
    internal void Close()
    {
        javaScriptCommands.AddCatalog();
        headerSettings.Flush();
    }
}
