/*
 * Builds the front page of a printed PDF report and sets up the report-wide settings that later
 * pages and the header rely on. AddToDocument is the only entry point and runs the steps in a
 * fixed order. It sets the language and decimal separator, then stamps the program version and
 * copies company, user and project details from the settings services and repositories into the
 * PDF builder. It then places the logo, information tables, an optional picture and the project
 * title. The header is built only at the end, after all of its inputs are set.
 */
using System.Reflection;
using Common.File.IO.Settings;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.File.IO;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Dialog;
using PribeDex.Eyeshot.ImageBuilder;
using FluentPDF.Text.Style;
using System.IO;

namespace WelveTia.Print.FrontPage
{
    public class CompanyInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IFileLocations fileLocations;
        private readonly IUnitOfWork unitOfWork;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly IDataServiceSettings dataServiceSettings;
        private readonly IApplicationInformation applicationInformation;

        public CompanyInformation(IPdfBuilder pdfBuilder, IFileLocations fileLocations, IUnitOfWork unitOfWork, IPrintTimeEstimation printTimeEstimation, IDataServiceSettings dataServiceSettings, IApplicationInformation applicationInformation)
        {
            this.pdfBuilder = pdfBuilder;
            this.fileLocations = fileLocations;
            this.unitOfWork = unitOfWork;
            this.printTimeEstimation = printTimeEstimation;
            this.dataServiceSettings = dataServiceSettings;
            this.applicationInformation = applicationInformation;
        }

        /// <summary>
        /// Wrapped in StartIteration and Finish so the print time estimate covers the whole front
        /// page.
        /// </summary>
        public void AddToDocument()
        {
            printTimeEstimation.CompanyInformation().StartIteration();

            pdfBuilder.Settings
                .SetProgramVersion("PREFAB v: " + applicationInformation.Version)
                .SetPrintToolTips(unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
                .SetAddExcel(unitOfWork.PrintSettingsRepository.GetAddExcel());

            // A fresh GUID gives each run its own file name in the temp directory.
            var fileName = $"{System.Guid.NewGuid()}.png";

            new ImageCreator()
                .New3DImage()
                .Width(1)
                .Height(2)
                .FileName(fileName)
                .Build();
            var isometricView = Path.Combine(fileLocations.TempDirectory, fileName);

            // The header is skipped before the page is created so that it does not appear on the
            // front page.
            pdfBuilder.Settings.Header.SkipHeaderThisPage();
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();

            SetLanguage();

            // Sub3Section and deeper get no index entry, and only chapters start with open
            // bookmarks.
            pdfBuilder.Settings.Section.SetMinimumSectionIndexLevel(SectionType.Sub3Section).SetMinimumOpenBookMarkLevel(SectionType.Chapter);

            // DefineInformation must run before AddLogoToDocument and the company table, because
            // both read the logo path, website and details it stores in
            // pdfBuilder.Settings.CompanyInformation.
            AddVersion();
            DefineInformation();

            // The small top margin applies while the front page content is placed. It is raised to
            // 120 further down, once that content is done.
            pdfBuilder.Document.SetTopMargin(30);

            AddLogoToDocument();

            pdfBuilder.Get.CompanyInformationTable()
                .HorizontalAlignment(HorizontalAlignment.Right)
                .AddToDocumentHere();

            // The picture is added only if a file really exists at the combined temp path.
            // Otherwise the page goes on without it.
            if (!string.IsNullOrEmpty(isometricView) && File.Exists(isometricView))
            {
                pdfBuilder.Add.Images().ImageFromStream()
                    .Path(isometricView)
                    .Height(95)
                    .Width(130)
                    .AddToDocumentHere();
            }
            
            // The title and description block is placed only when a project name is set. A
            // description without a name is not printed.
            if (!string.IsNullOrEmpty(unitOfWork.DefaultProjectInformationRepository.GetProjectName()))
            {
                pdfBuilder.Set.CursorPositionPage(x: 0, y: 130);

                pdfBuilder.Add.Text(unitOfWork.DefaultProjectInformationRepository.GetProjectName())
                    .TextStyle.Bold().Color(Color.Blue).Size(FontSize.LARGE).Return()
                    .AddToDocumentHere();
             
                if (!string.IsNullOrEmpty(unitOfWork.DefaultProjectInformationRepository.GetProjectDescription()))
                {
                    pdfBuilder.Add.Text(unitOfWork.DefaultProjectInformationRepository.GetProjectDescription())
                        .AddToDocumentHere();
                }
            }

            // The file information table is placed at a fixed cursor position, whatever was
            // printed above it.
            pdfBuilder.Set.CursorPositionPage(x: 0, y: 80);

            pdfBuilder.Get.FileInformationTable()
                .HorizontalAlignment(HorizontalAlignment.Left)
                .AddToDocumentHere();

            pdfBuilder.Document.SetTopMargin(120);

            // Built last, so it picks up the header visibility flags and the program logo set in
            // DefineInformation.
            pdfBuilder.Settings.Header.Build();
            printTimeEstimation.CompanyInformation().Finish();
        }

        /// <summary>
        /// Adds the company logo as a right-aligned, single-cell table whose image links to the
        /// company website. Nothing is added when no logo path is set.
        /// </summary>
        private void AddLogoToDocument()
        {
            string path = pdfBuilder.Settings.CompanyInformation.GetCompanyLogoPath();

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            var website = pdfBuilder.Settings.CompanyInformation.GetCompanyWebsite();

            if (!string.IsNullOrEmpty(website))
            {
                if (!(website.Length >= 4 && website.IndexOf("www.", 0, 4, System.StringComparison.Ordinal) == 0)
                    && !(website.Length >= 7 && website.IndexOf("http://", 0, 7, System.StringComparison.Ordinal) == 0)
                    && !(website.Length >= 8 && website.IndexOf("https://", 0, 8, System.StringComparison.Ordinal) == 0
                         ))
                {
                    website = $"www.{website}";
                }
            }

            // A column width of -1 is passed to the table builder as is.
            pdfBuilder.Add.Table().AddColumn().Width(-1)
                .Build().AddCell(
                    pdfBuilder.Add.Images().ImageFromStream()
                        .Path(path)
                        .Height(40)
                        .Width(50).Margin.SetLeft(5)
                        .Action.Hyperlink(website)
                        .Build())
                .Build()
                .HorizontalAlignment(HorizontalAlignment.Right).Margin.SetBottom(5)
                .AddToDocumentHere();
        }

        /// <summary>
        /// Draws the embedded program logo with the version text 12 units to its right, both
        /// centred vertically on a canvas.
        /// </summary>
        private void AddVersion()
        {
          // Converts the left margin from points to millimetres (divide by 72, times 25.4), so a
          // 72-point margin gives 25.4.
          pdfBuilder.Set.CursorPositionPage(pdfBuilder.Document.GetLeftMargin() / 72f * 25.4, 280);
          pdfBuilder.Add.Canvas().HereAt(0)
            .AddContent()
            .InsertionPoint(0, 0).VerticalAlignment(VerticalAlignment.Middle)
            .Add(pdfBuilder.Add.Images().ImageFromStream()
              .ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.PREFAB-24logo-transparent.svg"), ImageType.Svg, "PFPlogo")
              .Width(8).Build().Build()
            ).Build()
            .AddText().InsertionPoint(12,0).Append("PREFAB v: " + applicationInformation.Version).VerticalAlignment(VerticalAlignment.Middle).TextStyle.Color(Color.Blue).Size(FontSize.Scriptsize).Return()
            .Build().Build();
        }

        /// <summary>
        /// Copies user and company details from the data service settings, and project details from
        /// the repositories, into the builder. It then sets which header parts are visible and
        /// supplies the header's program logo.
        /// </summary>
        private void DefineInformation()
        {
            pdfBuilder.Settings.CompanyInformation
                .SetUserFullName(dataServiceSettings.GetUserFullName())
                .SetUserEmail(dataServiceSettings.GetUserEmail())
                .SetCheckedByUsed(unitOfWork.OtherProjectInformationRepository.GetControlledByUser())
                .SetCompanyName(dataServiceSettings.GetCompanyName())
                .SetCompanyLogoPath(dataServiceSettings.GetCompanyLogoFilePath())
                .SetCompanyTown(dataServiceSettings.GetCompanyTown())
                .SetCompanyZipCode(dataServiceSettings.GetCompanyZipCode())
                .SetCompanyAddress(dataServiceSettings.GetCompanyAddress())
                .SetCompanyWebsite(dataServiceSettings.GetCompanyWebsite())
                .SetCompanyPhoneNumber(dataServiceSettings.GetCompanyPhoneNumber())
                .SetUserFullName(dataServiceSettings.GetUserFullName())
                .SetUserEmail(dataServiceSettings.GetUserEmail())
                .SetUserInitials(dataServiceSettings.GetUserInitials())
                .SetProjectNumber(unitOfWork.DefaultProjectInformationRepository.GetProjectNumber())
                .SetProjectName(unitOfWork.DefaultProjectInformationRepository.GetProjectName())
                .SetFileVersion(unitOfWork.DefaultProjectInformationRepository.GetVersionNumber())
                .SetCustomDate(unitOfWork.DefaultProjectInformationRepository.GetCustomDate())
                .SetRevisionDate(unitOfWork.DefaultProjectInformationRepository.GetRevisionDate());

            pdfBuilder.Settings.Header
                .UserInformationVisible(unitOfWork.PrintSettingsRepository.GetPrintUserInformation())
                .CompanyLogoIsVisible(unitOfWork.PrintSettingsRepository.GetPrintCompanyLogo())
                .ProgramLogo(pdfBuilder.Add.Images().ImageFromStream().ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.PREFAB-24logo-transparent.svg"), ImageType.Svg, "PFPlogo")
                    .Width(5).Build().Build());

            pdfBuilder.Settings.Sizes.SetMinimumPaperSize(PaperSize.A4);
        }

        /// <summary>
        /// Reads the selected language from the database settings and applies it together with the
        /// decimal separator.
        /// </summary>
        private void SetLanguage()
        {
            var settings = IoC.Get<DatabaseSettings>();

            string language = settings.GetSettings().LanguageSelectedValue;

            // With no language selected, British English is used with a comma as the decimal
            // separator.
            if (string.IsNullOrEmpty(language))
            {
                pdfBuilder.Settings.SetLanguage(Languages.enGB);
                pdfBuilder.Settings.Decimal.SetDecimalSeparator(",");
            }
            else
            {
                // Hyphens are removed to match the enum names, so "en-GB" becomes "enGB". The
                // parse result is ignored, so an unparsable value leaves selectedLanguage at the
                // enum's default value, and that value is then applied.
                System.Enum.TryParse(language.Replace("-", ""), out Languages selectedLanguage);

                pdfBuilder.Settings.SetLanguage(selectedLanguage);

                // Every language except English uses a comma as decimal separator.
                if (pdfBuilder.Settings.GetLanguage() != Languages.enGB)
                {
                    pdfBuilder.Settings.Decimal.SetDecimalSeparator(",");
                }
            }
        }
    }
}
