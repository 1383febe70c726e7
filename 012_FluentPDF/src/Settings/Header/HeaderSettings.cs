using System.Collections.Generic;
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.File;
using iText.Layout.Element;

namespace FluentPDF.Settings.Header;

/// <summary>
/// Holds header state shared with the page number and header end builders. The fields are internal
/// so those builders can read and reset them during page events.
/// </summary>
internal sealed class HeaderSettings : IHeaderSettings, IBuilder<IPdfBuilder>
{
    private readonly iTextBuilder pdfBuilder;

    internal IBlockElement ProgramLogoHeader;
    internal bool IsUserInformationVisible;
    internal bool IsThisPageHeaderSkipped;
    internal List<int> PagesToSkip = new();
    /// <summary>
    /// Check flag for if the program logo header is printed on the pages. The flag is used for determining when
    /// the new header shall be overwritten
    /// </summary>
    internal bool IsCompanyLogoInHeader { get; set; }
    internal string ProgramLogoHeaderName;

    public HeaderSettings(iTextBuilder pdfBuilder)
    {
        this.pdfBuilder = pdfBuilder;
    }

    /// <summary>
    /// Set the visibility of the user information in the header of the next pages.
    /// </summary>
    public IHeaderSettings UserInformationVisible(bool isUserInformationVisible)
    {
        IsUserInformationVisible = isUserInformationVisible;
        
        return this;
    }

    /// <summary>
    /// Visibility of the company logo in the header
    /// </summary>
    public IHeaderSettings CompanyLogoIsVisible(bool isCompanyLogoInHeader)
    {
        IsCompanyLogoInHeader = isCompanyLogoInHeader;

        return this;
    }

    /// <summary>
    /// Add a program logo
    /// </summary>
    public IHeaderSettings ProgramLogo(IBlockElement programLogo)
    {
        ProgramLogoHeader = programLogo;
        ProgramLogoHeaderName = System.Guid.NewGuid().ToString();

        pdfBuilder.Add.Canvas()
            .HereAt(0)
            .AddContent()
            .InsertionPoint(0, 0)
            .Add(programLogo)
            .Build()
            .StoreAsImage(ProgramLogoHeaderName);

        return this;
    } 

    /// <summary>
    /// Draw headers on the current page
    /// </summary>
    public IHeaderSettings SelectSectionHeadersCurrentPage()
    {
        pdfBuilder.HeaderEndBuilder.AddHeader();

        return this;
    }

    /// <summary>
    /// Records the next page number, based on ToolTips.PageNumber + 1, so calling this on a page
    /// skips the header of the page after it.
    /// </summary>
    public IHeaderSettings SkipHeaderThisPage()
    {
        IsThisPageHeaderSkipped = true;
        PagesToSkip.Add(ToolTips.PageNumber + 1);

        return this;
    }

    public IPdfBuilder Build()
    {
        return pdfBuilder;
    }

    /// <summary>
    /// Should be called before the document is closed. All tooltips are flushed to the document
    /// </summary>
    internal void Flush()
    {
        pdfBuilder.PageNumberBuilder?.AddNumberOfPages();
        pdfBuilder.HeaderEndBuilder.AddHeader();

        pdfBuilder.FlushToolTips();
    }
}
