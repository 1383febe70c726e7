using System;
using System.Globalization;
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
using UglyToad.PdfPig.Geometry;
using UglyToad.PdfPig.Tokens;
using Xunit;

namespace Program.Tests.FluentPDF
{
    /// <summary>
    /// PDFs written through FluentPDF's iTextBuilder and read back with PdfPig. The iText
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
        /// A report page as the printer makes it: a table, an icon paragraph, a canvas with a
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
        /// The report's numbers take the separator the report is set to, here the default dot,
        /// also on a machine whose culture writes a decimal comma.
        /// </summary>
        [Fact]
        public void ReportNumbersUseTheSetSeparatorWhateverTheMachinesCulture()
        {
            var machineCulture = CultureInfo.CurrentCulture;
            var decimalComma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            decimalComma.NumberFormat.NumberDecimalSeparator = ",";
            CultureInfo.CurrentCulture = decimalComma;
            try
            {
                var pdfBuilder = NewA4Pdf("numbers.pdf", out var path);
                var table = pdfBuilder.Add.Table().AddColumn().Width(40).Build().HeaderComplete();
                table.AddCell(1.25).Build();
                table.AddToDocumentHere();
                pdfBuilder.Close();

                using var document = PdfDocument.Open(path);
                Assert.Contains("1.25", document.GetPage(1).Text);
            }
            finally
            {
                CultureInfo.CurrentCulture = machineCulture;
            }
        }

        /// <summary>
        /// A chart's spreadsheet export, as the bar result charts add it, carries every X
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

            var scripts = Scripts(path);
            // The export's first row holds the X values, the next one the series' values.
            Assert.Contains(scripts, x => x.StartsWith("e([['','1','2','3',],['N','10','20','30',]]"));
        }

        /// <summary>
        /// A cell array exported from a shape on a table's own layers writes its script, as a
        /// formatted array does.
        /// </summary>
        [Fact]
        public void CellArrayExportedOnItsOwnLayersWritesItsScript()
        {
            var pdfBuilder = NewA4Pdf("cells.pdf", out var path);
            pdfBuilder.Settings.SetAddExcel(true);
            var canvas = pdfBuilder.Add.Canvas().HereAt(20);
            canvas.Layer.Name("Table").Build().Layer.Name("TableExcelClose").HideInView().Build();
            canvas.AddShape().MoveTo(0, 0).LineTo(10, 0).LineTo(10, 5).Close().Set()
                .Action.ToExcel().ArrayToExport(new[,] { { "a", "b" }, { "1", "2" } }, "Table", "Table")
                .Build().Build();
            pdfBuilder.Close();

            var scripts = Scripts(path);
            Assert.Contains(scripts, x => x.StartsWith("e([['a',"));
        }

        /// <summary>
        /// A combo box that opens upward takes as much room on its canvas as one that opens
        /// downward: its header row and its visible options, only the other way.
        /// </summary>
        [Fact]
        public void ComboBoxOpeningUpwardIsAsTallAsOneOpeningDownward()
        {
            var pdfBuilder = NewA4Pdf("combo.pdf", out _);

            var down = pdfBuilder.Add.Canvas().HereAt(20).AddComboBox().InsertionPoint(0, 0).DropDown().Header("Loads")
                .AddOption("Dead load").Build().AddOption("Live load").Build().Build();
            var downHeight = down.GetCurrentCanvasSize().Y;
            down.Build();
            var up = pdfBuilder.Add.Canvas().HereAt(20).AddComboBox().InsertionPoint(0, 0).DropUp().Header("Loads")
                .AddOption("Dead load").Build().AddOption("Live load").Build().Build();
            var upHeight = up.GetCurrentCanvasSize().Y;
            up.Build();
            pdfBuilder.Close();

            Assert.Equal(downHeight, upHeight, 6);
        }

        /// <summary>The JavaScript actions written into the PDF.</summary>
        private static string[] Scripts(string path)
        {
            using var document = PdfDocument.Open(path);
            return document.Structure.CrossReferenceTable.ObjectOffsets.Keys
                .Select(x => document.Structure.GetObject(x).Data).OfType<DictionaryToken>()
                .Where(x => x.ContainsKey(NameToken.Js)).Select(x => x.Data[NameToken.Js.Data]).OfType<HexToken>().Select(x => x.Data).ToArray();
        }

        private iTextBuilder NewA4Pdf(string name, out string path)
        {
            SetLicenceLoaded(true);
            path = System.IO.Path.Combine(folder, name);
            var pdfBuilder = new iTextBuilder(new DoNotOpen());
            pdfBuilder.Path(path).Settings.Header.Build().Add.Page().NewPage(PaperSize.A4).IsPortrait();
            return pdfBuilder;
        }

        private static bool IsRed(UglyToad.PdfPig.Graphics.Colors.IColor color) =>
            color != null && color.ToRGBValues() == (1, 0, 0);

        /// <summary>
        /// A moment line load on a member centred on the canvas origin, its values changing
        /// sign, draws its arrows meeting at the zero crossing, 40 % along for 2 and -3.
        /// </summary>
        [Fact]
        public void MomentLineLoadAroundTheOriginMeetsAtItsZeroCrossing()
        {
            var pdfBuilder = NewA4Pdf("moment.pdf", out var path);
            pdfBuilder.Add.Canvas().HereAt(20).AddStructure.Forces.LineMoment()
                .StartPoint(-20, 0).EndPoint(20, 0).StartValue(2).EndValue(-3).Build().Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var page = document.GetPage(1);
            var blue = page.Paths.Where(x => x.IsStroked && x.StrokeColor?.ToRGBValues() is (< 0.5, _, > 0.5))
                .Select(x => x.GetBoundingRectangle()).OfType<UglyToad.PdfPig.Core.PdfRectangle>().ToList();
            Assert.NotEmpty(blue);
            var crossing = blue.Min(x => x.Left) + 0.4 * (blue.Max(x => x.Right) - blue.Min(x => x.Left));
            var heads = page.Paths.Where(x => x.IsFilled).Select(x => x.GetBoundingRectangle()).OfType<UglyToad.PdfPig.Core.PdfRectangle>().ToList();
            Assert.Contains(heads, x => Math.Abs(x.Right - crossing) < 0.5);
            Assert.Contains(heads, x => Math.Abs(x.Left - crossing) < 0.5);
        }

        /// <summary>
        /// A chart whose values all equal the same negative tick, as a bar under constant
        /// compression gives, keeps its Y axis rising through them and draws its points on it.
        /// </summary>
        [Fact]
        public void ChartOfOneNegativeValueDrawsItsPointsOnItsYAxis()
        {
            var pdfBuilder = NewA4Pdf("negative.pdf", out var path);
            pdfBuilder.Add.Canvas().HereAt(20).AddChart().InsertionPoint(0, 0).Width(100).Height(40)
                .Axis().Y().NumberInterval(5).Build()
                .AddPointGraph().AddPointSeries(new[] { new PdfPoint(0, -5), new PdfPoint(1, -5), new PdfPoint(2, -5) })
                .ShowLines(false).Label("N").Build().Color(Color.Red).Build()
                .Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var paths = document.GetPage(1).Paths.Where(x => x.IsStroked).ToLookup(x => IsRed(x.StrokeColor), x => x.GetBoundingRectangle()!.Value);
            var yAxis = paths[false].MaxBy(x => x.Height);
            Assert.Equal(3, paths[true].Count());
            Assert.All(paths[true], x => Assert.InRange(x.Centroid.Y, yAxis.Bottom - 1, yAxis.Top + 1));
        }

        /// <summary>
        /// A line plot segment from below to above a locked Y range is drawn across the
        /// whole plot area, from its bottom edge to its top edge.
        /// </summary>
        [Fact]
        public void LinePlotDrawsASegmentCrossingThePlotArea()
        {
            var pdfBuilder = NewA4Pdf("crossing.pdf", out var path);
            pdfBuilder.Add.Canvas().HereAt(20).AddChart().InsertionPoint(0, 0).Width(100).Height(40)
                .Axis().Y().NumberInterval(5).MinimumValue(-5).MaximumValue(5).Build()
                .AddPointGraph().AddPointSeries(new[] { new PdfPoint(0, -10), new PdfPoint(4, 10) })
                .ShowPoints(false).Label("N").Build().Color(Color.Red).Build()
                .Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var line = Assert.Single(document.GetPage(1).Paths, x => IsRed(x.StrokeColor));
            Assert.Equal(40 * 72 / 25.4, line.GetBoundingRectangle()!.Value.Height, 1);
        }

        /// <summary>
        /// A max/min graph builds when every series of a group is a single zero point.
        /// </summary>
        [Fact]
        public void MaxMinGraphOfSingleZeroPointsBuilds()
        {
            var pdfBuilder = NewA4Pdf("zeros.pdf", out var path);
            pdfBuilder.Add.Canvas().HereAt(20).AddChart().InsertionPoint(0, 0).Width(100).Height(40)
                .AddMaxMinGraph().AddGraphGroup().AddPointSeries(new() { new PdfPoint(0, 0) })
                .AddPointSeries(new() { new PdfPoint(0, 0) }).Build().Color(Color.Red).Build()
                .Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            Assert.Equal(1, document.NumberOfPages);
        }

        /// <summary>
        /// A max/min graph of two groups draws each group's max, min and absolute max
        /// envelope in the layer of that envelope's switch, so both groups follow the switches.
        /// </summary>
        [Fact]
        public void MaxMinGraphOfTwoGroupsDrawsEachEnvelopeInItsSwitchLayer()
        {
            var pdfBuilder = NewA4Pdf("groups.pdf", out var path);
            pdfBuilder.Add.Canvas().HereAt(20).AddChart().InsertionPoint(0, 0).Width(100).Height(40)
                .AddMaxMinGraph().AddGraphGroup().AddPointSeries(new() { new PdfPoint(0, 1), new PdfPoint(1, 3) })
                .AddPointSeries(new() { new PdfPoint(0, -1), new PdfPoint(1, 2) }).Build()
                .AddGraphGroup().AddPointSeries(new() { new PdfPoint(0, 4), new PdfPoint(1, 5) })
                .AddPointSeries(new() { new PdfPoint(0, 6), new PdfPoint(1, 7) }).Build()
                .ShowPoints(false).Color(Color.Red).Build()
                .Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var page = document.GetPage(1);
            Assert.Equal(6, page.Paths.Count(x => IsRed(x.StrokeColor)));
            var layers = page.GetMarkedContents().Where(x => x.Paths.Any(y => IsRed(y.StrokeColor)))
                .GroupBy(x => x.Properties.Data["OCGs"].ToString()).ToList();
            Assert.Equal(3, layers.Count);
            Assert.All(layers, x => Assert.Equal(2, x.Sum(y => y.Paths.Count(z => IsRed(z.StrokeColor)))));
        }

        /// <summary>
        /// A scheme with one colour stop, used for another value as well, gets a gradient
        /// legend; its only label stands inside the legend's frame, beside the gradient's foot.
        /// </summary>
        [Fact]
        public void SingleStopLegendLabelStandsInsideTheLegend()
        {
            var pdfBuilder = NewA4Pdf("legend.pdf", out var path);

            var canvas = pdfBuilder.Add.Canvas().HereAt(20);
            var legend = canvas.AddColorScheme().NewColorScheme().Name("Load").Color(Color.Red).Value(5)
                .AddLegend().InsertionPoint(0, 0).Set().Units("kN").Return();
            canvas.AddShape().MoveTo(20, 0).LineTo(30, 0).LineTo(30, 10).Close().Set()
                .FillColorScheme().Name("Load").Value(3).Build();
            legend.Build();
            canvas.Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var page = document.GetPage(1);
            var label = Assert.Single(page.GetWords(), x => x.Text == "5");
            Assert.Contains(page.Paths, x => x.GetBoundingRectangle()?.Contains(label.BoundingBox.Centroid) == true);
        }

        /// <summary>
        /// A path rotated a quarter turn turns whole, its start point too: a triangle 10 wide
        /// and 5 high comes out 5 wide and 10 high.
        /// </summary>
        [Fact]
        public void RotatedPathTurnsItsStartPointWithItsLines()
        {
            var pdfBuilder = NewA4Pdf("rotated.pdf", out var path);
            pdfBuilder.Add.Canvas().HereAt(20).AddShape().MoveTo(20, 0).LineTo(30, 0).LineTo(30, 5).Close().Set()
                .Stroke(Color.Red).Rotate(Math.PI / 2).Build().Build();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var box = Assert.Single(document.GetPage(1).Paths, x => IsRed(x.StrokeColor)).GetBoundingRectangle()!.Value;
            Assert.Equal(2 * box.Width, box.Height, 1);
        }

        /// <summary>
        /// A combo box on a canvas scaled by 2 except its font size takes twice the height of an
        /// unscaled one, not four times.
        /// </summary>
        [Fact]
        public void ComboBoxScaledExceptFontSizeGrowsByTheFactorOnce()
        {
            var pdfBuilder = NewA4Pdf("comboscaled.pdf", out _);

            var plain = pdfBuilder.Add.Canvas().HereAt(20).AddComboBox().InsertionPoint(0, 0).DropDown().Header("Loads")
                .AddOption("Dead load").Build().AddOption("Live load").Build().Build();
            var plainHeight = plain.GetCurrentCanvasSize().Y;
            plain.Build();
            var scaled = pdfBuilder.Add.Canvas().HereAt(20).Scaling().ScaleAtBuildExceptFontSize(2).AddComboBox().InsertionPoint(0, 0)
                .DropDown().Header("Loads").AddOption("Dead load").Build().AddOption("Live load").Build().Build();
            var scaledHeight = scaled.GetCurrentCanvasSize().Y;
            scaled.Build();
            pdfBuilder.Close();

            Assert.Equal(2 * plainHeight, scaledHeight, 6);
        }
    }
}
