/*
 * Builds a three-column information table from the builder's company information settings, with an
 * icon or label, a translated caption and a value per row. Create lays out the columns, then
 * appends rows in a fixed order: project number, project name, version, print date, revision date,
 * creator initials and checker. Each helper skips its row when the setting is null or empty,
 * except the print date, which is always written. The helpers write through the table field, so
 * they rely on Create having set it first.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Languages;
using FluentPDF.Table;

namespace FluentPDF.Predefined
{
    internal sealed class FileInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Assigned in Create and filled in by every row helper.
        /// </summary>
        private ITableBuilder table;
        private readonly FileInformationTranslation fileInformationTranslation;

        public FileInformation(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            fileInformationTranslation = new FileInformationTranslation(pdfBuilder);
        }

        public ITableBuilder Create()
        {
            // Width -1 is passed to all three columns; the first column is centred and the other
            // two are left aligned.
            table =
                pdfBuilder.Add.Table()
                          .AddColumn()
                          .Width(-1)
                          .TextAlignment(HorizontalAlignment.Center)
                          .AddColumn()
                          .Width(-1)
                          .TextAlignment(HorizontalAlignment.Left)
                          .AddColumn()
                          .Width(-1)
                          .TextAlignment(HorizontalAlignment.Left)
                          .Build()
                          .HeaderComplete();

            // This call order is the row order in the finished table.
            AddProjectInformation();
            AddVersion();
            AddPrintDate();
            AddUserInformation();
            AddControlledByInformation();
            return table;
        }

        private void AddProjectInformation()
        {
            var projectNumber = pdfBuilder.Settings.CompanyInformation.GetProjectNumber();
            var projectName = pdfBuilder.Settings.CompanyInformation.GetProjectName();

            if (!string.IsNullOrEmpty(projectNumber)) {
                // The project number row starts with the bold text "Id" where the other rows show
                // a solid icon; each first cell has its left padding set to 0.
                table.AddCell(pdfBuilder.Add.Text("Id").TextStyle.Bold().Return().Build())
                     .Padding.SetLeft(0)
                     .Build()
                     .AddCell(fileInformationTranslation.GetProjectNumber())
                     .Build()
                     .AddCell(projectNumber)
                     .Build();
            }

            if (!string.IsNullOrEmpty(projectName)) {
                table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Tag().Build())
                     .Padding.SetLeft(0)
                     .Build()
                     .AddCell(fileInformationTranslation.GetProjectName())
                     .Build()
                     .AddCell(projectName)
                     .Build();
            }
        }

        private void AddVersion()
        {
            var version = pdfBuilder.Settings.CompanyInformation.GetVersion();

            if (string.IsNullOrEmpty(version)) {
                return;
            }

            table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Hashtag().Build())
                 .Padding.SetLeft(0)
                 .Build()
                 .AddCell(fileInformationTranslation.GetVersion())
                 .Build()
                 .AddCell(version)
                 .Build();
        }

        private void AddPrintDate()
        {
            // The language's name is cut into a culture code from its first two letters, a hyphen
            // and the next two letters, so a name like EnUs would become En-Us; a name shorter
            // than four characters makes Substring throw.
            var culture = pdfBuilder.Settings.GetLanguage().ToString();

            var formatCulture =
                System.Globalization.CultureInfo.CreateSpecificCulture(
                    culture.Substring(0, 2) + "-" + culture.Substring(2, 2));

            // A custom date wins when set, otherwise the current UTC time is used; "d" is the
            // culture's short date pattern.
            var printDate = (pdfBuilder.Settings.CompanyInformation.GetCustomDate() ?? DateTime.UtcNow)
               .ToString("d", formatCulture);

            table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().CalendarAltSolid().Build())
                 .Padding.SetLeft(0)
                 .Build()
                 .AddCell(fileInformationTranslation.GetDate())
                 .Build()
                 .AddCell(printDate)
                 .Build();

            // The revision row is optional and, when present, follows the print date row.
            var revisionDate = pdfBuilder.Settings.CompanyInformation.GetRevisionDate();

            if (!revisionDate.HasValue) {
                return;
            }

            var lastRevisionDate = revisionDate.Value.ToString("d", formatCulture);

            table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().CalendarAltSolid().Build())
                 .Padding.SetLeft(0)
                 .Build()
                 .AddCell(fileInformationTranslation.GetRevisionDate())
                 .Build()
                 .AddCell(lastRevisionDate)
                 .Build();
        }

        private void AddUserInformation()
        {
            var usedInitials = pdfBuilder.Settings.CompanyInformation.GetUserInitials();

            // Null or empty initials leave out the created-by row.
            if (string.IsNullOrEmpty(usedInitials)) {
                return;
            }

            table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().UserAlt().Build())
                 .Padding.SetLeft(0)
                 .Build()
                 .AddCell(fileInformationTranslation.GetCreatedBy())
                 .Build()
                 .AddCell(usedInitials)
                 .Build();
        }

        private void AddControlledByInformation()
        {
            var controlledBy = pdfBuilder.Settings.CompanyInformation.GetCheckedByUsed();

            // The checked-by row is likewise left out when its value is null or empty.
            if (string.IsNullOrEmpty(controlledBy)) {
                return;
            }

            table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().UserCheck().Build())
                 .Padding.SetLeft(0)
                 .Build()
                 .AddCell(fileInformationTranslation.GetCheckBy())
                 .Build()
                 .AddCell(controlledBy)
                 .Build();
        }
    }
}
