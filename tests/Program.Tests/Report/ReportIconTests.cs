using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using FluentPDF;
using FluentPDF.Enum;
using FluentPDF.File;
using UglyToad.PdfPig;
using WelveTia.Print.Drawing.Icons.Loads;
using Xunit;

namespace Program.Tests.Report
{
    /// <summary>
    /// A report pictogram, made through the program's wiring, is drawn into the report's image
    /// library and shown in a table cell of the report's document. The iText licence check stays in
    /// force: the test passes it by setting its own loaded flag.
    /// </summary>
    [Collection("FluentPDF")]
    public class ReportIconTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory("report").FullName;

        private static void SetLicenceLoaded(bool loaded) =>
            typeof(PdfITextLicense).GetField("isLicenseLoaded", BindingFlags.NonPublic | BindingFlags.Static)!
                .SetValue(null, loaded);

        public void Dispose()
        {
            SetLicenceLoaded(false);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ThePointLoadIconIsDrawnIntoATableCell()
        {
            SetLicenceLoaded(true);
            Start.TheProgram.Start();
            // The user's setting "open the PDF after export" is switched off, as the settings page does.
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            var path = Path.Combine(folder, "icons.pdf");
            var pdfBuilder = IoC.Get<IPdfBuilder>();
            pdfBuilder.Path(path).Add.Page().NewPage(PaperSize.A4).IsPortrait();

            var icon = IoC.Get<PointLoadIcon>();
            icon.AddIconToImageLibrary();
            var table = pdfBuilder.Add.Table().AddColumn().Width(20).Build().HeaderComplete();
            table.AddCell(icon.GetDefaultIcon()).Build();
            table.AddToDocumentHere();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            Assert.Equal(1, document.NumberOfPages);
            Assert.NotEmpty(document.GetPage(1).Paths);
        }
    }
}
