/*
 * Builds a three-column table of company contact details from the pdf builder's company settings,
 * with an icon column, a translated label column and a value column. Create has to run first
 * because it makes the table that the private row methods write into. It then adds the address
 * rows, the website row and the phone row in that order and returns the table. Each group is
 * skipped when its settings are null or empty, so a company with no details gives a table that
 * only has its header completed.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Languages;
using FluentPDF.Table;

namespace FluentPDF.Predefined;

internal sealed class CompanyInformation
{
    private readonly IPdfBuilder pdfBuilder;
    /// <summary>
    /// Assigned only in Create, which then calls the row methods that write into it; each call to
    /// Create replaces it with a new table.
    /// </summary>
    private ITableBuilder table;
    private readonly CompanyInformationTranslation companyInformationTranslation;

    /// <param name="pdfBuilder">The pdf builder</param>
    public CompanyInformation(IPdfBuilder pdfBuilder)
    {
        this.pdfBuilder = pdfBuilder;
        companyInformationTranslation = new CompanyInformationTranslation(pdfBuilder);
    }

    /// <summary>
    /// Setup build
    /// </summary>
    public ITableBuilder Create()
    {
        // Three columns in a fixed order: icon, label, value. The phone and website rows each add
        // three cells; in the address block the icon and label cells span rows.
        table = pdfBuilder.Add.Table()
            .AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Center)
            .AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Left)
            .AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Left).Build()
            .HeaderComplete();

        // The call order decides the row order in the output: address lines, then website, then
        // phone.
        AddAddressInformation();
        AddCompanyWebsite();
        AddPhoneInformation();

        return table;
    }

    /// <summary>
    /// Counts the address lines that are present before adding any cell, so the icon and label
    /// cells can span exactly those rows. For example, with a name and a town but no street address
    /// the count is 2: icon and label get RowSpan 2, and the name cell and the zip/town cell fill
    /// the third column of the two rows.
    /// </summary>
    private void AddAddressInformation()
    {
        var companyName = pdfBuilder.Settings.CompanyInformation.GetCompanyName();
        var companyAddress = pdfBuilder.Settings.CompanyInformation.GetCompanyAddress();
        // Concatenation treats a null part as empty, so with only the town set the text is a space
        // followed by the town.
        var companyZipCodeTown = pdfBuilder.Settings.CompanyInformation.GetCompanyZipCode() + " " +
                                 pdfBuilder.Settings.CompanyInformation.GetCompanyTown();

        var numberOfNonNullRows = 0;

        if (!string.IsNullOrEmpty(companyName)) numberOfNonNullRows++;

        if (!string.IsNullOrEmpty(companyAddress)) numberOfNonNullRows++;

        // Same test as the one that adds the zip/town cell below, so the row span always matches
        // the number of value cells added.
        if (!string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCompanyZipCode()) ||
            !string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCompanyTown()))
            numberOfNonNullRows++;
        
        // With no lines the method adds nothing at all, rather than an icon and label spanning
        // zero rows.
        if (numberOfNonNullRows == 0) return;

        table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().MapMarker().Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .RowSpan(numberOfNonNullRows)
            .Build();
        table.AddCell(companyInformationTranslation.GetAddress())
            .VerticalAlignment(VerticalAlignment.Top)
            .RowSpan(numberOfNonNullRows)
            .Build();

        if (!string.IsNullOrEmpty(companyName))
            table.AddCell(companyName).Build();

        if (!string.IsNullOrEmpty(companyAddress))
            table.AddCell(companyAddress).Build();

        if (!string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCompanyZipCode()) ||
            !string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCompanyTown()))
            table.AddCell(companyZipCodeTown).Build();
    }

    /// <summary>
    /// Adds the phone row: icon, label and phone number.
    /// </summary>
    private void AddPhoneInformation()
    {
        // The phone row is a plain three-cell row with no spans, added only for a non-empty
        // number.
        if (string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCompanyPhoneNumber())) return;

        table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Phone().Build()).Build()
            .AddCell(companyInformationTranslation.GetPhone()).Build()
            .AddCell(pdfBuilder.Settings.CompanyInformation.GetCompanyPhoneNumber()).Build();
    }

    private void AddCompanyWebsite()
    {
        var website = pdfBuilder.Settings.CompanyInformation.GetCompanyWebsite();

        if (string.IsNullOrEmpty(website)) return;

        var website2 = website;
        // IndexOf with start 0 and a count equal to the prefix length, using ordinal comparison,
        // is a case-sensitive prefix test. The Length guard comes first because that count may not
        // run past the end of the string, or IndexOf throws.
        if (!(website2.Length >= 4 && website2.IndexOf("www.", 0, 4, StringComparison.Ordinal) == 0))
            if (!(website2.Length >= 7 && website2.IndexOf("http://", 0, 7, StringComparison.Ordinal) == 0))
                if (!(website2.Length >= 8 && website2.IndexOf("https://", 0, 8, StringComparison.Ordinal) == 0))
                    website2 = "www." + website2;

        // The displayed text is read again from the settings, so it shows the value without the
        // added prefix, in footnote size.
        table
            .AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Globe().Build()).Build()
            .AddCell(companyInformationTranslation.GetWebsite()).Build()
            .AddCell(pdfBuilder.Add.Text(pdfBuilder.Settings.CompanyInformation.GetCompanyWebsite())
                .Action.Hyperlink(website2)
                .TextStyle.Size(FontSize.Footnotesize).Return().Build())
            .Build();
    }
}
