using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.Converter;
using Domain.File.IO;
using Domain.Print;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using FluentPDF;
using FluentPDF.File;
using PREFAB;
using PREFAB.Print.Tables;
using PREFAB.Print.Tables.Bars;
using PREFAB.Print.Tables.Equilibrium.FullStructure;
using PREFAB.Print.Tables.ShellInformation;
using PribeDex.Interop.StruXml.Data;
using Program.Tests.MainProgram;
using Program.Tests.Start;
using UglyToad.PdfPig;
using WelveTia.Print;
using WelveTia.Print.Drawing;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.Drawing.PaperSize.DrawingPaperSize;
using WelveTia.Print.Drawing.Shell;
using WelveTia.Print.LoadCombinationInformation;
using WelveTia.Print.Specification;
using WelveTia.Print.StoreyFloorPlan;
using WelveTia.Print.TableOfContent;
using WelveTia.ViewModels.Pages;
using Xunit;
using MethodEnum = Domain.DataTransferObject.Enums.MethodEnum;
using PrintFormat = Domain.DataTransferObject.Enums.PrintFormat;
using PaperOrientation = Domain.DataTransferObject.Enums.PaperOrientation;
using SolutionEnum = Domain.DataTransferObject.Enums.SolutionEnum;

namespace Program.Tests.Report
{
    /// <summary>
    /// The report's sections, as the program wires them, write an imported model into the one
    /// PDF builder in Printer's order; the PDF is read back. The front page and the elevations' 3D
    /// views are left out: they render the 3D view (Windows Forms), which does not load here. The
    /// iText licence check stays in force: the test passes it by setting its own loaded flag.
    /// </summary>
    [Collection("IoC")]
    public class PrinterTests : IDisposable
    {
        private static void SetLicenceLoaded(bool loaded) =>
            typeof(PdfITextLicense).GetField("isLicenseLoaded", BindingFlags.NonPublic | BindingFlags.Static)!
                .SetValue(null, loaded);

        public void Dispose() => SetLicenceLoaded(false);

        /// <summary>
        /// A plate on the storey at 3 m with a point load, read as the import reads a .struxml
        /// file: converted, then each element given its storey and each load its element.
        /// </summary>
        private static void Import(string folder)
        {
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            Guid material = Guid.NewGuid(), deadLoad = Guid.NewGuid();
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 1").SetXDimension(10).SetYDimension(8).SetOrigo(0, 0, 3).SetDirection(1, 0).Build();
            MainProgram.ImportTests.AddConcrete(fluent, material);
            fluent.AddShell().SetName("P1").SetGuid(Guid.NewGuid()).Plate().SetMaterialGuid(material).SetThickness(0.2)
                .SetPlacement(0, 0, 3).SetLocalX(1, 0, 0).SetLocalY(0, 1, 0).OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(4, 0).BuildEdge()
                .AddLine().StartPoint(4, 0).EndPoint(4, 3).BuildEdge()
                .AddLine().StartPoint(4, 3).EndPoint(0, 3).BuildEdge()
                .AddLine().StartPoint(0, 3).EndPoint(0, 0).BuildEdge()
                .BuildContour().BuildGeometry().BuildSlab();
            fluent.AddLoadCase().SetGuid(deadLoad).SetName("Dead load").SetLoadCaseType(LoadCaseType.DeadLoad).DurationClass(Loadcasedurationtype.Permanent).Build();
            fluent.AddLoadCombination().SetGuid(Guid.NewGuid()).SetName("ULS").Type(Loadcombtype.ULS_STR).AddLoadCase(deadLoad).GammaFactor(1.35).Build();
            fluent.AddLoad().PointLoad().SetGuid(Guid.NewGuid()).LoadCase(deadLoad).Location(1, 2, 3).Direction(0, 0, -1).SetValue(12.5).Build();
            var path = Path.Combine(folder, "print.struxml");
            fluent.Save(path);

            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            IoC.Get<IUnitOfWork>().ImportData(IoC.Get<IConvertStruXML>().Convert());
            IoC.Get<IElementService>().SetStoreyForElementsWithNone();
            IoC.Get<IAssignLoads>().PointLoads();
        }

        /// <summary>
        /// Two walls stacked in the x-z plane (0 to 3 m and 3 to 6 m) and a vertical truss A1 in
        /// their plane across the joint, with a physical alignment: a rebar anchorage between the
        /// walls, as the import reads it. Returns the truss's element Guid.
        /// </summary>
        private static Guid ImportAnchorage(string folder)
        {
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            Guid material = Guid.NewGuid(), section = Guid.NewGuid(), truss = Guid.NewGuid();
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Ground").SetXDimension(10).SetYDimension(8).SetOrigo(0, 0, 0).SetDirection(1, 0).Build();
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 1").SetXDimension(10).SetYDimension(8).SetOrigo(0, 0, 3).SetDirection(1, 0).Build();
            MainProgram.ImportTests.AddConcrete(fluent, material);
            fluent.AddSection().SetGuid(section).SetName("R 0.02").MaterialType(Fd_mat_type.Item_1).SectionType(Sectiontype.Rect)
                .SectionNameCode("Concrete").SectionNameType("R").SectionNameSize("20x20")
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(0.02, 0).BuildEdge()
                .AddLine().StartPoint(0.02, 0).EndPoint(0.02, 0.02).BuildEdge()
                .AddLine().StartPoint(0.02, 0.02).EndPoint(0, 0.02).BuildEdge()
                .AddLine().StartPoint(0, 0.02).EndPoint(0, 0).BuildEdge()
                .BuildContour().BuildGeometry().Build();
            foreach (var (name, z) in new[] { ("W1", 0.0), ("W2", 3.0) })
            {
                fluent.AddShell().SetName(name).SetGuid(Guid.NewGuid()).Wall().SetMaterialGuid(material).SetThickness(0.2)
                    .SetPlacement(0, 0, z).SetLocalX(1, 0, 0).SetLocalY(0, 0, 1).OuterGeometry()
                    .AddLine().StartPoint(0, 0).EndPoint(4, 0).BuildEdge()
                    .AddLine().StartPoint(4, 0).EndPoint(4, 3).BuildEdge()
                    .AddLine().StartPoint(4, 3).EndPoint(0, 3).BuildEdge()
                    .AddLine().StartPoint(0, 3).EndPoint(0, 0).BuildEdge()
                    .BuildContour().BuildGeometry().BuildSlab();
            }
            fluent.AddBar().SetName("A1").SetGuid(truss)
                .Truss().StartLocation(2, 0, 2).EndLocation(2, 0, 4).SetLocalY(0.6, 0.8, 0)
                .SetMaterialGuid(material).SetSectionGuid(section)
                .CompressionPlasticLimit().SameForAllCalculation(1000).TensionPlasticLimit().SameForAllCalculation(1000).Build();
            var path = Path.Combine(folder, "anchorage.struxml");
            fluent.Save(path);
            // The analysis program writes a uniform section as its start and its end, and the
            // truss's physical alignment with its part.
            var database = Database.Load(path);
            database.Sections.Complex_section.Single().Section.Add(new Complex_section_typeSection { Guid = section.ToString(), Pos = 1, End = new Empty_type() });
            database.Entities.Bar.Single().Bar_part.Single().Eccentricity = new Eccentricity_type
            {
                Physical = { new Ecc_value_type { Y = 0.05, Z = 0.02 }, new Ecc_value_type { Y = 0.05, Z = 0.02 } }
            };
            database.Save(path);

            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            IoC.Get<IUnitOfWork>().ImportData(IoC.Get<IConvertStruXML>().Convert());
            IoC.Get<IElementService>().SetStoreyForElementsWithNone();
            return truss;
        }

        /// <summary>
        /// Printer.Print's sections in its order, but the front page, the elevations' chapter
        /// heading (Printer's own lines) and their 3D views; the result sections only when a load
        /// combination is calculated. Returns the PDF's bookmarked headings and its text.
        /// </summary>
        private static (string[] Headings, string Text) Print(string path)
        {
            var unitOfWork = IoC.Get<IUnitOfWork>();
            var settings = unitOfWork.PrintSettingsRepository;
            var pdfBuilder = IoC.Get<IPdfBuilder>();
            pdfBuilder.Path(path).Add.Page().NewPage(global::FluentPDF.Enum.PaperSize.A4).IsPortrait();
            var planes = IoC.Get<IElementService>().GetUniqueVerticalPlanes().ToList();
            IoC.Get<TableOfContent>().Build(planes);
            IoC.Get<FileSpecification>().AddToDocument();
            IoC.Get<PdfLoadCombinationInformation>().Create();
            IoC.Get<PdfSections>().AddCrossSectionsAsImagesToPdf();
            IoC.Get<PrintFloorPlans>().AddFloorPlansSetToPrint();
            if (IoC.Get<ILoadCombinationService>().AnyCalculatedToPrint())
            {
                if (settings.GetPrintElevations() || settings.GetPrintMaximumElevations())
                {
                    typeof(Printer).GetMethod("AddEdgeConnectionsPage", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(IoC.Get<IPrinter>(), null);
                    planes.ForEach(IoC.Get<PdfPlanes>().Create);
                }
                if (settings.GetPrintSingleShells())
                    IoC.Get<PrintShellDesignReport>().PrintSelection(IoC.Get<IElementJoinedMarkService>().GetFEMShellElements().Where(x => x.Element.IsElementPrinted));
                IoC.Get<PdfBarResultCharts>().CreateBarGraphs();
                if (unitOfWork.OtherProjectInformationRepository.GetMethodEnum() != MethodEnum.BasedOnFEMDesign && settings.GetPrintEquilibriumCheck())
                    IoC.Get<PdfStructureEquilibrium>().AddEquilibriumCheck();
            }
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            Assert.True(document.TryGetBookmarks(out var bookmarks));
            return (bookmarks.GetNodes().Select(x => x.Title.Trim()).ToArray(), string.Concat(document.GetPages().Select(page => page.Text)));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheSectionsWriteTheContentsAndTheFloorPlansChosenAndNoResults(bool floorPlans)
        {
            var folder = TheProgram.Start();
            SetLicenceLoaded(true);
            TestDialogs.Bind(null);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            Import(folder);
            var settings = IoC.Get<IUnitOfWork>().PrintSettingsRepository;
            settings.SetPrintTableOfContents(true);
            settings.SetPrintFloorPlan(floorPlans);
            var (_, text) = Print(Path.Combine(folder, $"report-{floorPlans}.pdf"));

            Assert.Contains("Table of contents", text);
            Assert.Contains("Load combinations", text);
            // Without results no combination is calculated: the load combination table has no row.
            Assert.DoesNotContain("ULS", text);
            Assert.Equal(floorPlans, text.Contains("Structural plans"));
            Assert.Equal(floorPlans, text.Contains("Level 1"));
        }

        /// <summary>
        /// A calculation imported with its results through the program's Import (as ImportTests
        /// imports it): the result pages follow the floor plans. Results based on the analysis
        /// program print no equilibrium check though the options ask for it; the plastic
        /// optimisation's (of walls only) print it. The single shells, switched off in the print
        /// options for the plastic case, are absent there.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheResultSectionsFollowWhenCombinationsAreCalculated(bool plastic)
        {
            var folder = TheProgram.Start();
            var unitOfWork = IoC.Get<IUnitOfWork>();
            using (var import = new ImportTests())
            {
                if (plastic)
                {
                    unitOfWork.PrefabSettingsRepository.SetMethod(MethodEnum.PrefabPlasticRedistribution);
                    unitOfWork.PrefabSettingsRepository.SetSolution(SolutionEnum.PerStorey);
                }
                import.ImportFile(plastic ? import.WriteWalls() : import.WriteCalculation());
            }
            SetLicenceLoaded(true);
            TestDialogs.Bind(null);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            var settings = unitOfWork.PrintSettingsRepository;
            settings.SetFloorPlanOneLoadCombinationPerPage(true);
            settings.SetPrintElevations(true);
            settings.SetPrintMaximumElevations(true);
            settings.SetPrintBeams(true);
            settings.SetPrintEquilibriumCheck(true);
            settings.SetPrintSingleShells(!plastic);

            var (headings, text) = Print(Path.Combine(folder, $"results-{plastic}.pdf"));

            bool Has(string heading) => headings.Any(x => x.EndsWith(heading));
            // A storey plan per combination, the edge connections, and per combination type the
            // elevation's loads and reactions; the summary's utilisations.
            Assert.True(Has("1 - ULS") && Has("2 - SLS"), string.Join("; ", headings));
            Assert.True(Has("Detailed settings") && Has("Ultimate state (U)") && Has("External Loads") && Has("Reactions"), string.Join("; ", headings));
            Assert.Contains("Maximum compression utilization", text);
            Assert.Equal(!plastic, Has("Shell elements"));
            Assert.Equal(plastic, Has("Equilibrium check"));
            // The bar charts: the walls have no beam.
            Assert.Equal(!plastic, Has("Beam B1"));
        }

        /// <summary>
        /// Drawing an anchorage on the floor plans (on each storey plan it shows on) reads its
        /// truss's physical alignment and leaves it as it was: the project keeps the alignment
        /// the import read.
        /// </summary>
        [Fact]
        public void TheFloorPlansLeaveTheAnchoragesAlignmentAsItWas()
        {
            var folder = TheProgram.Start();
            SetLicenceLoaded(true);
            TestDialogs.Bind(null);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            var truss = ImportAnchorage(folder);
            var alignment = IoC.Get<IElementJoinedMarkService>().GetTrussElements().Single(x => x.Element.Guid == truss).Mark.PhysicalAlignment.First();
            var (x, y) = (alignment.X, alignment.Y);
            var settings = IoC.Get<IUnitOfWork>().PrintSettingsRepository;
            settings.SetPrintFloorPlan(true);

            var (_, text) = Print(Path.Combine(folder, "anchorage.pdf"));

            Assert.Contains("A1", text);
            Assert.Equal((x, y), (alignment.X, alignment.Y));
        }

        /// <summary>
        /// The Print page, as it opens, lists the calculated combinations with the choice of which
        /// go into the report; opening it leaves that choice as it was.
        /// </summary>
        [Fact]
        public void OpeningThePrintPageKeepsTheCombinationsChosenForTheReport()
        {
            TheProgram.Start();
            using (var import = new ImportTests())
                import.ImportFile(import.WriteCalculation());
            var loadCombinations = IoC.Get<IUnitOfWork>().LoadCombinationRepository.GetAll().ToList();
            Assert.All(loadCombinations, x => Assert.True(x.Active && x.Print));

            IoC.Get<PrintViewModel>();

            Assert.All(loadCombinations, x => Assert.True(x.Print));
        }

        /// <summary>
        /// With the design checks printed, the instruction chapter explains the approved, the
        /// warning and the error icon, each with its own text.
        /// </summary>
        [Fact]
        public void TheInstructionsExplainEachDesignIcon()
        {
            var folder = TheProgram.Start();
            SetLicenceLoaded(true);
            TestDialogs.Bind(null);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            Import(folder);
            IoC.Get<IUnitOfWork>().PrintSettingsRepository.SetPrintCalculationChecks(true);

            var (_, text) = Print(Path.Combine(folder, "instructions.pdf"));

            Assert.Contains("Approved icon", text);
            Assert.Contains("Warning icon", text);
            Assert.Contains("Error icon", text);
        }

        /// <summary>
        /// An edge joined to a weaker edge: the tension hover text checks the load against the
        /// weaker side's plastic limit and gives the verdict of that check.
        /// </summary>
        [Fact]
        public void TheTensionToolTipGivesTheVerdictOfTheWeakerSide()
        {
            var folder = TheProgram.Start();
            SetLicenceLoaded(true);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            var pdfBuilder = IoC.Get<IPdfBuilder>();
            pdfBuilder.Path(Path.Combine(folder, "tooltip.pdf")).Add.Page().NewPage(global::FluentPDF.Enum.PaperSize.A4).IsPortrait();
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.Reset();
            global::Domain.Rotation2D.Reactions.Capacity.TensionCapacity Side(double plasticLimit)
            {
                var connection = new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection(global::Domain.Models.Dimension.Stiffness.StiffnessPredefined.Rigid);
                connection.PlasticLimits.MovingLocalY = new global::Domain.Models.Dimension.Stiffness.PlasticLimit(plasticLimit, plasticLimit);
                unitOfWork.EdgeConnectionRepository.Add(connection);
                var support = new global::Domain.Models.Dimension.Support.LineSupport { Guid = Guid.NewGuid(), EdgeType = connection.Guid };
                unitOfWork.LineSupportRepository.Add(support);
                return new global::Domain.Rotation2D.Reactions.Capacity.TensionCapacity(IoC.Get<global::Domain.Services.EdgeConnectionReactions.IDesignEdgeConnectionManager>(),
                    new global::Domain.Rotation2D.Reactions.ElementEdgeSelector(unitOfWork, support.Guid, connection.Guid, 0), 30);
            }

            // 30 kN/m across the joint: this side holds it (limit 50), the other side (limit 20) breaks.
            var text = IoC.Get<global::WelveTia.Print.Tables.EdgeConnections.ToolTip.PdfTensionZoneToolTip>().DesignTensionStressToolTip(Side(50), Side(20));
            pdfBuilder.Close();
            unitOfWork.Reset();

            Assert.Equal(new[] { "Tension - Break", "30 kN/m > 20 kN/m" }, text.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// A drawing page takes the fixed orientation set in the print settings.
        /// </summary>
        [Theory]
        [InlineData(PaperOrientation.Portrait, true)]
        [InlineData(PaperOrientation.Landscape, false)]
        public void ADrawingPageTakesTheOrientationSet(PaperOrientation orientation, bool portrait)
        {
            var folder = TheProgram.Start();
            SetLicenceLoaded(true);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            IoC.Get<IUnitOfWork>().PrintSettingsRepository.SetPaperOrientationOptimization(orientation);
            var path = Path.Combine(folder, $"orientation-{orientation}.pdf");
            var pdfBuilder = IoC.Get<IPdfBuilder>();
            pdfBuilder.Path(path);

            IoC.Get<OrientationPage>().AddPage(new Point2D(100, 100));
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var page = document.GetPage(1);
            Assert.Equal(portrait, page.Height > page.Width);
        }

        /// <summary>
        /// The storey reactions page names its combination beside the heading, on the heading's
        /// baseline; the storey loads page names it beside its heading too.
        /// </summary>
        [Fact]
        public void TheReactionsHeadingNamesItsCombinationOnItsBaseline()
        {
            var folder = TheProgram.Start();
            using (var import = new ImportTests())
                import.ImportFile(import.WriteCalculation());
            SetLicenceLoaded(true);
            TestDialogs.Bind(null);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            IoC.Get<IUnitOfWork>().PrintSettingsRepository.SetPrintElevations(true);
            var path = Path.Combine(folder, "reactions.pdf");
            Print(path);

            using var document = PdfDocument.Open(path);
            var titles = document.GetPages().Select(page => page.GetWords().ToList())
                .Select(words => (Heading: words.FirstOrDefault(x => x.Text == "Reactions"), Name: words.FirstOrDefault(x => x.Text == "ULS")))
                .Where(x => x.Heading != null && x.Name != null).ToList();
            Assert.NotEmpty(titles);
            Assert.All(titles, x => Assert.Equal(x.Heading.BoundingBox.Bottom, x.Name.BoundingBox.Bottom, 0.5));

            // The storey loads page sets its combination's name after its heading, not over it.
            var loads = document.GetPages().Select(page => page.GetWords().SkipWhile(x => x.Text != "External").Take(3).ToList())
                .Where(words => words.Count == 3 && words[1].Text == "Loads").ToList();
            Assert.NotEmpty(loads);
            Assert.All(loads, x => Assert.True(x[1].BoundingBox.Right < x[2].BoundingBox.Left));
        }

        /// <summary>
        /// The shell information table of the full-size format, with its arrow column, exports
        /// each shell's row under the header, starting with its storey. Its canvas is not drawn
        /// here, so the export is read from the table as built.
        /// </summary>
        [Fact]
        public void TheShellTableExportsItsRowsUnderItsHeader()
        {
            var folder = TheProgram.Start();
            using (var import = new ImportTests())
                import.ImportFile(import.WriteCalculation());
            SetLicenceLoaded(true);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            var pdfBuilder = IoC.Get<IPdfBuilder>();
            pdfBuilder.Path(Path.Combine(folder, "shells.pdf")).Add.Page().NewPage(global::FluentPDF.Enum.PaperSize.A4).IsPortrait();
            var table = IoC.Get<PdfShellInformationTable>();
            table.Build(new ShellInformationTableContext
            {
                PrintFormat = PrintFormat.FullSizeFormat,
                ShellGuids = IoC.Get<IElementJoinedMarkService>().GetFEMShellElements().Select(x => x.Element.Guid).ToList(),
                TableBuilder = pdfBuilder.Add.Canvas().HereAt(20).AddTable().InsertionPoint(0, 0)
            });

            static object Get(object owner, string name) => owner.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(owner);
            var builder = typeof(PdfTable<ShellInformationTableContext>).GetField("Table", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(table);
            var grid = Get(Get(builder, "ExcelExport"), "ExportToJavascriptArray");
            var export = (string)grid.GetType().GetMethod("ToJavascriptArray")!.Invoke(grid, null);
            pdfBuilder.ContinueCanvas().Build();
            pdfBuilder.Close();
            Assert.Matches(@"^\[\['Storey','Name',[^\]]*\],\['[^']+','W1','30',", export);
        }
    }
}
