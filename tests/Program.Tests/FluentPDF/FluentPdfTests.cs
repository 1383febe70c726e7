using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FluentPDF;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Settings;
using FluentPDF.Sudoku;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.Sudoku;
using Domain.File.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Tokens;
using Xunit;

namespace Program.Tests.FluentPDF
{
    /// <summary>
    /// J6/J17: PDFs written through FluentPDF's iTextBuilder and read back with PdfPig. The iText
    /// licence check stays in force: the tests pass it by setting its own loaded flag.
    /// </summary>
    [Collection("FluentPDF")]
    public class FluentPdfTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory("fluentpdf").FullName;

        private sealed class DoNotOpen : IOpenAfterPrintSettings
        {
            public bool OpenPdfAfterClose() => false;
        }

        private static void SetLicenceLoaded(bool loaded) =>
            typeof(PdfITextLicense).GetField("isLicenseLoaded", BindingFlags.NonPublic | BindingFlags.Static)!
                .SetValue(null, loaded);

        public void Dispose()
        {
            SetLicenceLoaded(false);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void WithoutTheLicenceFlagPathThrowsTheLicenceError()
        {
            SetLicenceLoaded(false);

            var error = Assert.Throws<InvalidOperationException>(() =>
                new iTextBuilder(new DoNotOpen()).Path(System.IO.Path.Combine(folder, "x.pdf")));

            Assert.Contains("itextkeyOEM", error.Message);
        }

        /// <summary>
        /// SudokuCreator.CreatePdf writes an A8 sheet into the program's Sudoku folder. The given
        /// digits and the number bar are the only digits shown when it opens; every other digit
        /// (pencil marks, entered values) sits in a layer that starts hidden until the reader
        /// switches it on.
        /// </summary>
        [Fact]
        public void SudokuSheetHoldsThePuzzlesGivenDigits()
        {
            SetLicenceLoaded(true);
            Start.TheProgram.Start();
            IoC.Get<IFileLocations>();
            IoC.Get<IDefaultFileLocations>().SudokuPdfDirectory = folder;

            new SudokuCreator(new DoNotOpen()).CreatePdf(SudokuLevel.Medium);

            var path = Assert.Single(Directory.GetFiles(folder, "sudoku_*.pdf"));
            using var document = PdfDocument.Open(path);
            var page = document.GetPage(1);
            Assert.Equal(74 * 72 / 25.4, page.Height, 1);
            // A layer starts hidden unless its view state is on (memberships count as hidden).
            var inHiddenLayers = page.GetMarkedContents()
                .Where(x => !(x.Properties.TryGet(NameToken.Create("Usage"), out DictionaryToken usage)
                              && ((DictionaryToken)usage.Data["View"]).Data["ViewState"] is NameToken { Data: "ON" }))
                .SelectMany(x => x.Letters).ToHashSet();
            var rows = page.Letters.Where(x => char.IsDigit(x.Value[0]) && !inHiddenLayers.Contains(x))
                .GroupBy(x => Math.Round(x.StartBaseLine.Y)).OrderBy(x => x.Key).ToList();
            // The lowest row is the number bar under the grid; the rest are the givens.
            Assert.Equal("123456789", string.Concat(rows[0].OrderBy(x => x.StartBaseLine.X).Select(x => x.Value)));
            var given = rows.Skip(1).SelectMany(x => x).ToList();
            Assert.Equal((int)SudokuLevel.Medium, given.Count);
            Assert.All(rows.Skip(1), row => Assert.Equal(row.Count(), row.Select(x => x.Value).Distinct().Count()));
            Assert.All(given.GroupBy(x => Math.Round(x.StartBaseLine.X)),
                column => Assert.Equal(column.Count(), column.Select(x => x.Value).Distinct().Count()));
        }

        /// <summary>
        /// J6: a report page as the printer makes it: a table, an icon paragraph, a canvas with a
        /// point force drawn in its own layer, and the header's page numbers written at Close.
        /// </summary>
        [Fact]
        public void ReportReadsBackWithTableIconForceLayerAndPageNumbers()
        {
            SetLicenceLoaded(true);
            var path = System.IO.Path.Combine(folder, "report.pdf");
            var pdfBuilder = new iTextBuilder(new DoNotOpen());
            pdfBuilder.Path(path).Settings.Header.Build().Add.Page().NewPage(PaperSize.A4).IsPortrait();

            var table = pdfBuilder.Add.Table().AddColumn().Width(40).AddColumn().Width(40).Build().HeaderComplete();
            table.AddCell("Element").Build().AddCell("Force").Build();
            table.AddCell("Column C1").Build().AddCell(25).Build();
            table.AddToDocumentHere();

            pdfBuilder.Add.Images().FontAwesomeSolid().WeightHanging().Size(14).AddToDocumentHere();

            pdfBuilder.Add.Canvas().HereAt(20).Layer.Name("Loads").Build()
                .AddStructure.Forces.PointForce().InsertionPoint(20, -30).Value(25).Color(Color.Red)
                .AddMultiLeader().Append("F = 25 kN").Build()
                .AddToLayer("Loads").Build()
                .Build();
            pdfBuilder.Add.Page().NewPage();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            Assert.Equal(2, document.NumberOfPages);
            var page = document.GetPage(1);
            Assert.Contains("ElementForce", page.Text);
            Assert.Contains("Column C125", page.Text);
            Assert.Contains("\uF5CD", page.Text);
            var arrow = Assert.Single(page.GetMarkedContents(), x => x.Paths.Count > 0);
            Assert.Equal("Loads", ((HexToken)arrow.Properties.Data["Name"]).Data);
            Assert.Contains("Page 1 of 2", page.Text);
            Assert.Contains("Page 2 of 2", document.GetPage(2).Text);
        }

        /// <summary>
        /// J6: a chart's spreadsheet export, as the bar result charts add it, carries every X
        /// value and every series value, the last point's column included.
        /// </summary>
        [Fact]
        public void ChartExcelExportHoldsTheLastPoint()
        {
            SetLicenceLoaded(true);
            var path = System.IO.Path.Combine(folder, "chart.pdf");
            var pdfBuilder = new iTextBuilder(new DoNotOpen());
            pdfBuilder.Path(path).Settings.Header.Build().Add.Page().NewPage(PaperSize.A4).IsPortrait();
            pdfBuilder.Settings.SetAddExcel(true);

            pdfBuilder.Add.Canvas().HereAt(20).AddChart().InsertionPoint(0, 0).Width(100).Height(40)
                .AddExcelExport().RightTopCorner()
                .AddPointGraph().AddPointSeries(new[] { new PdfPoint(1, 10), new PdfPoint(2, 20), new PdfPoint(3, 30) })
                .Label("N").Build().Color(Color.Red).Build()
                .Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var scripts = document.Structure.CrossReferenceTable.ObjectOffsets.Keys
                .Select(x => document.Structure.GetObject(x).Data).OfType<DictionaryToken>()
                .Where(x => x.ContainsKey(NameToken.Js)).Select(x => x.Data[NameToken.Js.Data]).OfType<HexToken>().Select(x => x.Data);
            // The export's first row holds the X values, the next one the series' values.
            Assert.Contains(scripts, x => x.StartsWith("e([['','1','2','3',],['N','10','20','30',]]"));
        }
    }
}
