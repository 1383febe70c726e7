using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.Converter;
using Domain.File.IO;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using FluentPDF;
using FluentPDF.File;
using PREFAB;
using PribeDex.Interop.StruXml.Data;
using Program.Tests.Start;
using UglyToad.PdfPig;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.LoadCombinationInformation;
using WelveTia.Print.Specification;
using WelveTia.Print.StoreyFloorPlan;
using WelveTia.Print.TableOfContent;
using Xunit;

namespace Program.Tests.Report
{
    /// <summary>
    /// J6: the report's sections, as the program wires them, write a model imported from StruXML
    /// into the one PDF builder in Printer's order; the PDF is read back. The front page is left
    /// out: it renders the 3D view (Windows Forms), which does not load here. The iText licence
    /// check stays in force: the test passes it by setting its own loaded flag.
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
            fluent.AddMaterial().SetName("C30/37").SetGuid(material).Concrete()
                .SetMassDensity(2500).SetFck(30).SetFctk(2).SetFctm(2.9).SetEcm(33000)
                .PartialCoefficientCompressionConcrete(1.5).PartialServiceAccidentCoefficientCompressionConcrete(1.2)
                .SetGammaCE(1.2).SetGammaS0(1.15).SetGammaS1(1).SetAlphaCc(1).SetAlphaCt(1)
                .SetEpsc3(1.75).SetEpscu3(3.5).SetCoefficientOfLinearThermalExpansion(1e-5).SetDefault().Build();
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
            var path = Path.Combine(folder, $"report-{floorPlans}.pdf");

            var pdfBuilder = IoC.Get<IPdfBuilder>();
            pdfBuilder.Path(path).Add.Page().NewPage(global::FluentPDF.Enum.PaperSize.A4).IsPortrait();
            IoC.Get<TableOfContent>().Build(IoC.Get<IElementService>().GetUniqueVerticalPlanes().ToList());
            IoC.Get<FileSpecification>().AddToDocument();
            IoC.Get<PdfLoadCombinationInformation>().Create();
            IoC.Get<PdfSections>().AddCrossSectionsAsImagesToPdf();
            IoC.Get<PrintFloorPlans>().AddFloorPlansSetToPrint();
            pdfBuilder.Close();

            using var document = PdfDocument.Open(path);
            var text = string.Concat(document.GetPages().Select(page => page.Text));
            Assert.Contains("Table of contents", text);
            Assert.Contains("Load combinations", text);
            // Without results no combination is calculated: the load combination table has no row.
            Assert.DoesNotContain("ULS", text);
            Assert.Equal(floorPlans, text.Contains("Structural plans"));
            Assert.Equal(floorPlans, text.Contains("Level 1"));
        }
    }
}
