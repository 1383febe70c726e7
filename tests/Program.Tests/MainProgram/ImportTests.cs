/*
 * Drives the program's own Import, Export and Calculate end to end: each test writes the analysis
 * program's .struxml and result files into its own calculation folder, imports them, and checks
 * the repositories of the shared IUnitOfWork. The constructor rebinds the UI manager, page
 * navigation, path service and licence in IoC to small doubles or constants, resets the unit of
 * work and sets the method, solution and automatic recalculation. An import runs on a worker
 * thread: StartImport waits for the Pages semaphore that the page refresh releases, and ImportFile
 * then polls the Dialogs double until the progress dialog offers OK at 100 %. Save and Calculate
 * wait on that same dialog, which means each finished dialog has to be closed before the next
 * wait, or the old OK dialog is found again. WriteCalculation and WriteWalls build the models from
 * shared static guids and write matching result files through AnalysisResultFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Common.DataModels;
using Common.Enum;
using Common.FileManagement;
using Common.Interfaces.SlideShow;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.ComboBox;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Common.ViewModels.Dialogs.Open;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.Dialogs.Save;
using Common.ViewModels.Dialogs.SaveOpenFile;
using Common.ViewModels.Dialogs.VerifyBox;
using Common.ViewModels.Dialogs.VerifyCancelBox;
using MethodEnum = Domain.DataTransferObject.Enums.MethodEnum;
using SolutionEnum = Domain.DataTransferObject.Enums.SolutionEnum;
using ForceType = Domain.DataTransferObject.Enums.ForceType;
using DetachEnum = Domain.DataTransferObject.Enums.DetachEnum;
using Domain.Language.ImportStruXML;
using Domain.Language.PlasticOptimization;
using Domain.Models.Dimension.DimensionResult;
using Domain.Services.EdgeConnectionReactions;
using Domain.License;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.Services.Paths;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using PREFAB.Dialogs.ElementImport;
using PREFAB.PlasticOptimization.Services.Builder.Elements;
using PribeDex.Interop.StruXml.Data;
using WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults;
using WelveTia.Converters.FEMDesignResults.FEMResult;
using WelveTia.ViewModels.Pages;
using Program.Tests.Start;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// Import, reopen, Calculate and the plastic optimisation, through the program's own Import: the analysis program's calculation (its
    /// .struxml and result files, written here) is imported with its results, the project saved by
    /// the program opens again, Calculate converts the results and the plastic optimisation solves.
    /// The dialogs (WPF views), the page refresh, the licence and the analysis program's folders are
    /// test doubles bound by the tests.
    /// </summary>
    [Collection("IoC")]
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// The same id names the .struxml and the result files, so both land together in the
        /// calculation folder the path service reports.
        /// </summary>
        private const string CalculationId = "FD000123";

        /// <summary>Shows no window; keeps the dialogs the program opens so the test can read them.</summary>
        private class Dialogs : IUIManager
        {
            /// <summary>
            /// The import's worker thread adds dialogs while the test thread polls them, so every
            /// access to this list, and to Messages, goes under a lock on it.
            /// </summary>
            private readonly List<BaseDialogViewModel> shown = new();
            public readonly List<string> Messages = new();

            private void Add(BaseDialogViewModel viewModel)
            {
                lock (shown) shown.Add(viewModel);
            }

            /// <summary>
            /// Returns the newest dialog of that name that has not been asked to close, polling
            /// every 10 ms; with millisecondsToTry 0 it checks once and returns (waited 0 &gt;= 0),
            /// and with 1000 it tries about a hundred times before returning null.
            /// </summary>
            public DialogProgressBoxViewModel GetProgressDialogViewModel(string dialogName, int millisecondsToTry = 1000)
            {
                for (var waited = 0; ; waited += 10)
                {
                    lock (shown)
                    {
                        var open = shown.OfType<DialogProgressBoxViewModel>().LastOrDefault(x => x.DialogWindowName == dialogName && !x.CloseWindow);
                        if (open != null || waited >= millisecondsToTry) return open;
                    }
                    Thread.Sleep(10);
                }
            }

            /// <summary>
            /// Waits until the progress dialog offers OK at 100 %: the work it shows is done. (Closed
            /// before that, it cancels, and its cancel resets the project.)
            /// </summary>
            public DialogProgressBoxViewModel WaitUntilDone()
            {
                // Two minutes from now; each pass checks once without waiting and then sleeps 20
                // ms.
                var deadline = DateTime.Now.AddMinutes(2);
                while (DateTime.Now < deadline)
                {
                    var dialog = GetProgressDialogViewModel("ImportFile", 0);
                    // Both conditions are needed: CancelText is compared without case to "OK" and
                    // progress must be at least 100.
                    if (dialog != null && string.Equals(dialog.CancelText, "OK", StringComparison.OrdinalIgnoreCase) && dialog.ProgressValue >= 100) return dialog;
                    Thread.Sleep(20);
                }
                // The timeout text carries the last open dialog's message and every recorded
                // message, so a failed import shows why.
                throw new TimeoutException("The progress dialog never finished: " + GetProgressDialogViewModel("ImportFile", 0)?.MessageStringBuilder + string.Join("\n", Messages));
            }

            public bool CloseAllDialogs()
            {
                // Every kept dialog is closed, whether already closed or not, and the call always
                // reports success.
                lock (shown) shown.ForEach(x => x.Close());
                return true;
            }

            /// <summary>
            /// All three show variants only record the view model; no window is opened, whatever
            /// thread calls them.
            /// </summary>
            public void ShowProgressDialogThreadSafe(DialogProgressBoxViewModel viewModel) => Add(viewModel);
            public void ShowProgressDialog(DialogProgressBoxViewModel viewModel) => Add(viewModel);
            public void ShowProgressDialogOwnThread(DialogProgressBoxViewModel viewModel) => Add(viewModel);
            public void ShowMessageThreadSafe(MessageBoxDialogViewModel viewModel) => ShowMessage(viewModel);
            public void ShowMessageLogThreadSafe(MessageLogBoxDialogViewModel viewModel) => ShowMessageLog(viewModel);
            /// <summary>
            /// Only the message text is kept, for the tests to search.
            /// </summary>
            public void ShowMessage(MessageBoxDialogViewModel viewModel) { lock (shown) Messages.Add(viewModel.MessageStringBuilder.ToString()); }
            public void ShowMessageLog(MessageLogBoxDialogViewModel viewModel) { lock (shown) Messages.Add(viewModel.MessageStringBuilder.ToString()); }
            /// <summary>
            /// Every remaining member throws, so a code path that needs a dialog this double does
            /// not provide fails the test instead of blocking.
            /// </summary>
            public bool CloseDialog(string dialogName) => throw new NotSupportedException();
            public BaseDialogViewModel GetDialog(string dialogName, int millisecondsToTry = 1000) => throw new NotSupportedException();
            public MessageBoxDialogViewModel GetMessageBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) => throw new NotSupportedException();
            public MessageLogBoxDialogViewModel GetMessageLogBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) => throw new NotSupportedException();
            public VerifyBoxDialogViewModel GetVerifyBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) => throw new NotSupportedException();
            public VerifyCancelBoxDialogViewModel GetVerifyCancelBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) => throw new NotSupportedException();
            public ComboBoxDialogViewModel GetComboBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) => throw new NotSupportedException();
            public void ChangeTheme(Theme theme) => throw new NotSupportedException();
            public bool ShowVerifyMessage(VerifyBoxDialogViewModel viewModel) => throw new NotSupportedException();
            public bool ShowVerifyMessageThreadSafe(VerifyBoxDialogViewModel viewModel) => throw new NotSupportedException();
            public YesNoCancel ShowVerifyCancelMessage(VerifyCancelBoxDialogViewModel viewModel) => throw new NotSupportedException();
            public YesNoCancel ShowVerifyCancelMessageThreadSafe(VerifyCancelBoxDialogViewModel viewModel) => throw new NotSupportedException();
            public ComboBoxDialogViewModel ShowComboBoxMessage(ComboBoxDialogViewModel viewModel) => throw new NotSupportedException();
            public ComboBoxDialogViewModel ShowComboBoxMessageThreadSafe(ComboBoxDialogViewModel viewModel) => throw new NotSupportedException();
            public SaveOpenFileResponse ShowSaveFileOpenDialogMessage(SaveOpenFileDialogViewModel viewModel) => throw new NotSupportedException();
            public SaveOpenFileResponse ShowSaveFileOpenDialogMessageThreadSafe(SaveOpenFileDialogViewModel viewModel) => throw new NotSupportedException();
            public string OpenFileDialog(OpenFileDialogViewModel viewModel) => throw new NotSupportedException();
            public string OpenFileDialogThreadSafe(OpenFileDialogViewModel viewModel) => throw new NotSupportedException();
            public string SaveFileDialog(SaveFileDialogViewModel viewModel) => throw new NotSupportedException();
            public string SaveFileDialogThreadSafe(SaveFileDialogViewModel viewModel) => throw new NotSupportedException();
            public ISlideShowDialogBuilder NewSlideShowDialog() => throw new NotSupportedException();
        }

        /// <summary>The analysis program's temp folder, which its installation would name.</summary>
        private class AnalysisFolders : IPathService
        {
            private readonly string folder;
            public AnalysisFolders(string folder) => this.folder = folder;
            /// <summary>
            /// The calculation folder is the only temp folder reported, so the import looks for the
            /// result files there.
            /// </summary>
            public List<string> GetTempFemDesignDirectories() => new() { folder };
            /// <summary>
            /// The version is fixed at 25 for any path.
            /// </summary>
            public int GetVersion(string filePath) => 25;
        }

        /// <summary>The page refresh that ends each import's worker thread.</summary>
        private class Pages : IGoToPage
        {
            /// <summary>
            /// Starts at zero, so each Wait returns only after one RefreshPage call, one per
            /// finished import.
            /// </summary>
            public readonly SemaphoreSlim Refreshed = new(0);
            /// <summary>
            /// Each refresh releases exactly one waiter.
            /// </summary>
            public void RefreshPage() => Refreshed.Release();
            public void GoToSettingsPage() => throw new NotSupportedException();
            public void GoToAboutPage() => throw new NotSupportedException();
            public void GoToUserManualPage() => throw new NotSupportedException();
        }

        private readonly Dialogs dialogs = new();
        private readonly Pages pages = new();
        private readonly string calculationFolder;

        public ImportTests()
        {
            var folder = Start.TheProgram.Start();
            // A new guid in N format gives each test instance its own folder, so files written by
            // one test never reach another.
            calculationFolder = Path.Combine(folder, "calculation-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(calculationFolder);
            // Bound as constants, so every resolution inside the program reaches these same
            // instances and the test can read what they recorded.
            IoC.Kernel.Rebind<IUIManager>().ToConstant(dialogs);
            IoC.Kernel.Rebind<IGoToPage>().ToConstant(pages);
            IoC.Kernel.Rebind<IPathService>().ToConstant(new AnalysisFolders(calculationFolder));
            // The full licence is the default; the licence test rebinds it temporarily.
            IoC.Kernel.Rebind<ILicenseSystem>().ToConstant(new Licence(true, LicenseType.Full));
            var unitOfWork = IoC.Get<IUnitOfWork>();
            // The unit of work is shared through IoC, so whatever an earlier test left behind is
            // cleared before the settings are written.
            unitOfWork.Reset();
            // A new project takes these from the settings: the results are converted at import.
            unitOfWork.OtherProjectInformationRepository.SetAutomaticRecalculate(true);
            // Method and solution are set here because a new project takes them from the settings;
            // J9 overwrites them before its import.
            unitOfWork.PrefabSettingsRepository.SetMethod(MethodEnum.BasedOnFEMDesign);
            unitOfWork.PrefabSettingsRepository.SetSolution(SolutionEnum.PlasticCompressionZones);
        }

        /// <summary>The navigation and the analysis program's folders go back to the program's own.</summary>
        public void Dispose()
        {
            // The UI manager and licence are not restored here; the next constructor rebinds them
            // again.
            IoC.Kernel.Rebind<IGoToPage>().To<WelveTia.Implementations.Common.Services.GoToPage>();
            IoC.Kernel.Rebind<IPathService>().To<PREFAB.Implementations.Domain.Services.Paths.PathService>();
        }

        /// <summary>Imports through the program's Import and waits for its worker thread.</summary>
        private void StartImport(string path)
        {
            // ImportFile returns true once the import has started; the work continues on another
            // thread.
            Assert.True(IoC.Get<IImport>().ImportFile(path));
            // The refresh comes at the end of the worker thread, so after this the import itself
            // is done, though the work it started may not be.
            Assert.True(pages.Refreshed.Wait(TimeSpan.FromMinutes(2)), "the import never ended");
        }

        /// <summary>Imports and waits for the work the import starts, until its dialog offers OK.</summary>
        internal DialogProgressBoxViewModel ImportFile(string path)
        {
            StartImport(path);
            // Returns the finished dialog so callers can read its message or close it before the
            // next wait.
            return dialogs.WaitUntilDone();
        }

        /// <summary>Saves the project as a project file, as the save command does.</summary>
        private void Save(string path)
        {
            // The project is exported in the program's own file type, as a saved project.
            Assert.True(IoC.Get<IExport>().ExportFile(path, FileTypes.PREFAB));
            // The export reports through the same progress dialog, so the test waits for its OK
            // before going on.
            dialogs.WaitUntilDone();
        }

        /// <summary>
        /// Static guids are created once per test run and shared by every instance and by the
        /// result files, so tests and WallResults can look up objects by them.
        /// </summary>
        private static readonly Guid Dead = Guid.NewGuid(), Imposed = Guid.NewGuid(), Uls = Guid.NewGuid(), Sls = Guid.NewGuid();
        private static readonly Guid Material = Guid.NewGuid(), SectionStart = Guid.NewGuid(), SectionEnd = Guid.NewGuid();
        private static readonly Guid Wall = Guid.NewGuid(), Slab = Guid.NewGuid(), SlabOnWall = Guid.NewGuid(), Beam = Guid.NewGuid();
        private static readonly Guid LineSupport = Guid.NewGuid(), BeamStart = Guid.NewGuid(), BeamEnd = Guid.NewGuid();

        /// <summary>
        /// The calculation as the analysis program leaves it: two storeys, a wall on a line support,
        /// a slab resting on the wall through a hinged edge, a beam on two point supports with a
        /// start and an end section, a line load on the slab, a point load on the beam, and two
        /// load combinations; with its result files. Returns the .struxml's path.
        /// </summary>
        internal string WriteCalculation(Action<AnalysisResultFiles> changeResults = null)
        {
            // The shared base: storeys, material, hinge type, load cases and combinations.
            var fluent = NewCalculation();
            // For 0.3 the name is "R 0.3" and the size 200x300 (0.3 * 1000); for 0.4 it is "R 0.4"
            // and 200x400.
            foreach (var (guid, size) in new[] { (SectionStart, 0.3), (SectionEnd, 0.4) })
            {
                fluent.AddSection().SetGuid(guid).SetName($"R {size}").MaterialType(Fd_mat_type.Item_1).SectionType(Sectiontype.Rect)
                    .SectionNameCode("Concrete").SectionNameType("R").SectionNameSize($"200x{size * 1000}")
                    .OuterGeometry()
                    .AddLine().StartPoint(0, 0).EndPoint(0.2, 0).BuildEdge()
                    .AddLine().StartPoint(0.2, 0).EndPoint(0.2, size).BuildEdge()
                    .AddLine().StartPoint(0.2, size).EndPoint(0, size).BuildEdge()
                    .AddLine().StartPoint(0, size).EndPoint(0, 0).BuildEdge()
                    .BuildContour().BuildGeometry().Build();
            }
            // W1 stands from z 0 to z 3 with a free bottom edge, which rests on the line support.
            AddWall(fluent, "W1", Wall, 0, false);
            // S1 covers x 0..4, y 0..4 at z 3; its first edge (y = 0) lies on W1's top and gets
            // the hinge connection.
            fluent.AddShell().SetName("S1").SetGuid(Slab).Plate().SetMaterialGuid(Material).SetThickness(0.2)
                .SetPlacement(0, 0, 3).SetLocalX(1, 0, 0).SetLocalY(0, 1, 0)
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(4, 0).EdgeConnectionGuid(SlabOnWall).IsStartPointJoined(true).BuildEdgeConnection()
                .AddLine().StartPoint(4, 0).EndPoint(4, 4).BuildEdge()
                .AddLine().StartPoint(4, 4).EndPoint(0, 4).BuildEdge()
                .AddLine().StartPoint(0, 4).EndPoint(0, 0).BuildEdge()
                .BuildContour().BuildGeometry().BuildSlab();
            // The beam is written as a truss with only the start section; the file edit below
            // turns it into a beam with a start and an end section.
            fluent.AddBar().SetName("B1").SetGuid(Beam)
                .Truss().StartLocation(0, 6, 3).EndLocation(4, 6, 3).SetLocalY(0, 1, 0)
                .SetMaterialGuid(Material).SetSectionGuid(SectionStart).Build();
            AddLineSupport(fluent);
            // Supports at x 0 and 4 carry the beam's two ends; the names come out as PS0 and PS4.
            foreach (var (guid, x) in new[] { (BeamStart, 0.0), (BeamEnd, 4.0) })
            {
                fluent.AddSupport().Support().PointSupport().SetGuid(guid).SetName($"PS{x}")
                    .Location(x, 6, 3).XDirection(1, 0, 0).YDirection(0, 1, 0)
                    .CustomRigidity().MotionZNegative(1e7).MotionZPositive(1e7).Build();
            }
            // A dead line load of 5 across the slab at y = 2, pointing down.
            fluent.AddLoad().LineLoad().SetGuid(Guid.NewGuid()).LoadCase(Dead)
                .StartLocation(0, 2, 3).StartValue(5).EndLocation(4, 2, 3).EndValue(5).Direction(0, 0, -1).Build();
            // An imposed point load of 10 at the beam's midspan.
            fluent.AddLoad().PointLoad().SetGuid(Guid.NewGuid()).LoadCase(Imposed)
                .Location(2, 6, 3).Direction(0, 0, -1).SetValue(10).Build();
            var path = SaveCalculation(fluent);

            // The beam runs from its start section to a deeper end section.
            var database = Database.Load(path);
            var beam = database.Entities.Bar.Single();
            beam.Type = Beamtype.Beam;
            // SectionStart's complex section gets a Pos 1 entry naming SectionEnd, so the beam's
            // end section differs from its start section.
            database.Sections.Complex_section.Single(x => x.Guid == SectionStart.ToString()).Section
                .Add(new Complex_section_typeSection { Guid = SectionEnd.ToString(), Pos = 1, End = new Empty_type() });
            database.Save(path);

            // The analysis model: the wall's results, the beam's two-node elements and the point
            // supports' nodes.
            var results = WallResults(path);
            // Three nodes along the beam at x 0, 2 and 4 give it two two-node elements.
            var beamNodes = new[] { results.Node(0, 6, 3), results.Node(2, 6, 3), results.Node(4, 6, 3) };
            var beamMark = Guid.Parse(beam.Guid);
            // The first force component 5 on both bar elements is what J2 reads back as Force.X.
            results.Element("Bar", beamMark, new[] { 5.0, 0, 0, 0, 0, 0 }, beamNodes[0], beamNodes[1]);
            results.Element("Bar", beamMark, new[] { 5.0, 0, 0, 0, 0, 0 }, beamNodes[1], beamNodes[2]);
            // Each point support sits on its own end node of the beam.
            results.Element("PointSupport", BeamStart, new[] { 0, 0, 5.0, 0, 0, 0 }, beamNodes[0]);
            results.Element("PointSupport", BeamEnd, new[] { 0, 0, 5.0, 0, 0, 0 }, beamNodes[2]);
            results.Counts[101] = 2; // point supports
            results.Counts[160] = 1; // bars
            // Runs after every element and count is set and before writing, so a caller can
            // override any count.
            changeResults?.Invoke(results);
            // Writes the result files into the calculation folder under the same id as the
            // .struxml.
            results.Write(calculationFolder, CalculationId, 2);
            return path;
        }

        /// <summary>
        /// A calculation for the plastic optimisation, which takes walls only: three walls stacked
        /// over three storeys (a storey level at each wall's top), the bottom one on a line support,
        /// each other hinged on the one below, the top one loaded along its top.
        /// </summary>
        internal string WriteWalls()
        {
            // NewCalculation already adds storeys at 0 and 3; the two below add 6 and 9, one at
            // each wall's top.
            var fluent = NewCalculation();
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 2").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 6).SetDirection(1, 0).Build();
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 3").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 9).SetDirection(1, 0).Build();
            // W1 has a free bottom on the line support; W2 and W3 are hinged on the wall below.
            AddWall(fluent, "W1", Wall, 0, false);
            // W2 reuses the Slab guid, so objects addressed by that guid are the second wall in
            // this model.
            AddWall(fluent, "W2", Slab, 3, true);
            AddWall(fluent, "W3", Guid.NewGuid(), 6, true);
            AddLineSupport(fluent);
            // The imposed load of 10 runs along W3's top at z 9.
            fluent.AddLoad().LineLoad().SetGuid(Guid.NewGuid()).LoadCase(Imposed)
                .StartLocation(0, 0, 9).StartValue(10).EndLocation(4, 0, 9).EndValue(10).Direction(0, 0, -1).Build();
            var path = SaveCalculation(fluent);
            // The hinge results are found from the file's own edge connections, so they follow the
            // two hinged walls.
            WallResults(path).Write(calculationFolder, CalculationId, 2);
            return path;
        }

        /// <summary>The C30/37 concrete that the imported test models are made of.</summary>
        internal static void AddConcrete(IFluentStruXML fluent, Guid material) =>
            fluent.AddMaterial().SetName("C30/37").SetGuid(material).Concrete()
                .SetMassDensity(2500).SetFck(30).SetFctk(2).SetFctm(2.9).SetEcm(33000)
                .PartialCoefficientCompressionConcrete(1.5).PartialServiceAccidentCoefficientCompressionConcrete(1.2)
                .SetGammaCE(1.2).SetGammaS0(1.15).SetGammaS1(1).SetAlphaCc(1).SetAlphaCt(1)
                .SetEpsc3(1.75).SetEpscu3(3.5).SetCoefficientOfLinearThermalExpansion(1e-5).SetDefault().Build();

        private static IFluentStruXML NewCalculation()
        {
            // Every calculation gets a new model guid, while the objects inside use the shared
            // static guids.
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Ground").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 0).SetDirection(1, 0).Build();
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 1").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 3).SetDirection(1, 0).Build();
            AddConcrete(fluent, Material);
            // The library hinge type uses the SlabOnWall guid, the same guid the hinged edges
            // below are given.
            fluent.AddConnectionToLibrary().AddEdgeConnectionType().SetGuid(SlabOnWall).SetName("Hinge")
                .MotionXNegative(1e7).MotionXPositive(1e7).MotionYNegative(1e7).MotionYPositive(1e7).MotionZNegative(1e7).MotionZPositive(1e7).Build();
            fluent.AddLoadCase().SetGuid(Dead).SetName("Dead load").SetLoadCaseType(LoadCaseType.DeadLoad).DurationClass(Loadcasedurationtype.Permanent).Build();
            fluent.AddLoadCase().SetGuid(Imposed).SetName("Imposed").SetLoadCaseType(LoadCaseType.Static).DurationClass(Loadcasedurationtype.Mediumterm).Build();
            // ULS: dead at 1.35 and imposed at 1.5.
            fluent.AddLoadCombination().SetGuid(Uls).SetName("ULS").Type(Loadcombtype.ULS_STR).AddLoadCase(Dead).GammaFactor(1.35).AddLoadCase(Imposed).GammaFactor(1.5).Build();
            // SLS: both load cases at 1.
            fluent.AddLoadCombination().SetGuid(Sls).SetName("SLS").Type(Loadcombtype.SLS_RARE).AddLoadCase(Dead).GammaFactor(1).AddLoadCase(Imposed).GammaFactor(1).Build();
            return fluent;
        }

        /// <summary>A 4 m by 3 m wall in the x-z plane from height z, its bottom edge hinged or free.</summary>
        private static void AddWall(IFluentStruXML fluent, string name, Guid guid, double z, bool hingedBottom)
        {
            // The bottom edge's builder is kept so that one expression can end it either as a
            // hinged connection or as a plain edge.
            var bottom = fluent.AddShell().SetName(name).SetGuid(guid).Wall().SetMaterialGuid(Material).SetThickness(0.2)
                .SetPlacement(0, 0, z).SetLocalX(1, 0, 0).SetLocalY(0, 0, 1)
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(4, 0);
            (hingedBottom ? bottom.EdgeConnectionGuid(SlabOnWall).IsStartPointJoined(true).BuildEdgeConnection() : bottom.BuildEdge())
                .AddLine().StartPoint(4, 0).EndPoint(4, 3).BuildEdge()
                .AddLine().StartPoint(4, 3).EndPoint(0, 3).BuildEdge()
                .AddLine().StartPoint(0, 3).EndPoint(0, 0).BuildEdge()
                .BuildContour().BuildGeometry().BuildSlab();
        }

        private static void AddLineSupport(IFluentStruXML fluent)
        {
            // Runs under W1's bottom edge from (0,0,0) to (4,0,0).
            fluent.AddSupport().Support().LineSupport().SetGuid(LineSupport).SetName("LS1")
                .StartPoint(0, 0, 0).EndPoint(4, 0, 0).YDirection(0, 1, 0)
                .CustomRigidity().MotionZNegative(1e7).MotionZPositive(1e7).Build();
        }

        /// <summary>Saves the calculation's .struxml, its line support with the normal the analysis program writes.</summary>
        private string SaveCalculation(IFluentStruXML fluent)
        {
            // Named after CalculationId in the folder the path service reports, so a second write
            // in one test replaces the first.
            var path = Path.Combine(calculationFolder, CalculationId + ".struxml");
            fluent.Save(path);
            var database = Database.Load(path);
            // The writer does not set this normal, so it is written into the saved file; Single
            // fails if a model has more than one line support.
            database.Entities.Supports.Line_support.Single().Edge.Normal = new Point_type_3d(0, 0, 1);
            database.Save(path);
            return path;
        }

        /// <summary>
        /// The results along the walls: the bottom wall's line support's and each hinge's three-node
        /// elements, a hinge's naming its edge connection, on the top of the wall below it.
        /// </summary>
        private static AnalysisResultFiles WallResults(string path)
        {
            var results = new AnalysisResultFiles();
            // Five nodes at x 0..4 along the bottom edge, so two three-node elements share the
            // middle node.
            var bottom = Enumerable.Range(0, 5).Select(x => results.Node(x, 0, 0)).ToArray();
            // Both line support elements carry a third force component of 20; J2 checks that every
            // line result has Force.Z 20.
            results.Element("LineSupport", LineSupport, new[] { 0, 0, 20.0, 0, 0, 0 }, bottom[0], bottom[1], bottom[2]);
            results.Element("LineSupport", LineSupport, new[] { 0, 0, 20.0, 0, 0, 0 }, bottom[2], bottom[3], bottom[4]);
            // Takes each edge_connection element's guid in file order, ignoring any namespace; a
            // missing guid attribute makes the dereference throw.
            var hinges = XDocument.Load(path).Descendants().Where(x => x.Name.LocalName == "edge_connection").Select(x => Guid.Parse(x.Attribute("guid")!.Value)).ToList();
            // The n-th hinge (counting from 1) is placed at z 3n: in WriteCalculation the single
            // hinge lies at z 3, and in WriteWalls the two hinges lie at z 3 and 6.
            foreach (var (hinge, level) in hinges.Select((x, i) => (x, i + 1)))
            {
                var top = Enumerable.Range(0, 5).Select(x => results.Node(x, 0, 3 * level)).ToArray();
                // Each hinge gets two three-node elements along its wall top, with -10 as the
                // second force component.
                results.Element("LineConnection", hinge, new[] { 0, -10.0, 0, 0, 0, 0 }, top[0], top[1], top[2]);
                results.Element("LineConnection", hinge, new[] { 0, -10.0, 0, 0, 0, 0 }, top[2], top[3], top[4]);
            }
            // One shell per hinge plus the bottom wall: 2 for WriteCalculation (W1 and S1) and 3
            // for WriteWalls.
            results.Counts[177] = hinges.Count + 1; // shells
            results.Counts[190] = 1; // line supports
            return results;
        }

        /// <summary>
        /// A full import with automatic recalculation, as set in the constructor, brings in the
        /// model, its results and dimension results.
        /// </summary>
        [Fact]
        public void J2TheCalculationComesInWithItsResults()
        {
            var path = WriteCalculation();

            var dialog = ImportFile(path);

            var unitOfWork = IoC.Get<IUnitOfWork>();
            // Ground and Level 1.
            Assert.Equal(2, unitOfWork.StoreyRepository.GetAll().Count());
            // The wall and the slab both come in as slab marks.
            Assert.Equal(2, unitOfWork.SlabRepository.GetAll().Count());
            var beam = unitOfWork.BarRepository.GetAll().Single();
            // The start and end sections from the file edit stay distinct.
            Assert.NotEqual(beam.StartSection, beam.EndSection);
            var beamElement = unitOfWork.ElementRepository.GetAll().Single(x => x.MarkGuid == beam.Guid);
            // One result per bar element, each with the 5 written for it.
            Assert.Equal(new[] { 5.0, 5.0 }, unitOfWork.FEMResultRepository.GetAll().Where(x => x.ElementGuid == beamElement.Guid).Select(x => x.LineResults[0].Force.X));
            Assert.All(unitOfWork.LoadCombinationRepository.GetAll(), x => Assert.True(x.Active));
            var lineSupportResults = unitOfWork.FEMResultRepository.GetAll().Where(x => x.ElementGuid == LineSupport).ToList();
            // One result per line support element.
            Assert.Equal(2, lineSupportResults.Count);
            Assert.All(lineSupportResults.SelectMany(x => x.LineResults), x => Assert.Equal(20, x.Force.Z));
            // Four point support results come from two supports in a calculation with two load
            // combinations.
            Assert.Equal(4, unitOfWork.PointSupportResultRepository.GetAll().Count());
            // On failure, the dialog's text is shown as the message.
            Assert.True(unitOfWork.DimensionResultRepository.GetAll().Any(), dialog.MessageStringBuilder.ToString());
        }

        [Fact]
        public void J1TheSavedProjectOpensAgain()
        {
            // Only the unit of work's contents carry over between save and reopen; the counts are
            // taken first.
            ImportFile(WriteCalculation());
            var unitOfWork = IoC.Get<IUnitOfWork>();
            var femResults = unitOfWork.FEMResultRepository.GetAll().Count();
            var project = Path.Combine(calculationFolder, "project.pfp");
            Save(project);
            // The reset empties the project, so everything checked below comes from the saved
            // file.
            unitOfWork.Reset();

            ImportFile(project);

            // Element names of slab marks, sorted, must be exactly the wall and the slab.
            Assert.Equal(new[] { "S1", "W1" }, unitOfWork.ElementRepository.GetAll().Where(x => unitOfWork.SlabRepository.Get(x.MarkGuid) != null).Select(x => x.Name).OrderBy(x => x));
            Assert.NotEqual(0, femResults);
            // The reopened project has as many FEM results as the imported one.
            Assert.Equal(femResults, unitOfWork.FEMResultRepository.GetAll().Count());
            Assert.Equal(FileTypes.PREFAB, unitOfWork.DefaultProjectInformationRepository.GetFileType());
        }

        [Fact]
        public void AProjectTaggedForAnotherLicenceIsRefused()
        {
            ImportFile(WriteCalculation());
            var project = Path.Combine(calculationFolder, "student.pfp");
            // A project saved under this licence is tagged for it.
            IoC.Kernel.Rebind<ILicenseSystem>().ToConstant(new Licence(false, LicenseType.Educational));
            Save(project);
            // The full licence is back before the reopen, so the reopen meets a different licence
            // than the one the project was saved under.
            IoC.Kernel.Rebind<ILicenseSystem>().ToConstant(new Licence(true, LicenseType.Full));
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.Reset();

            // Only StartImport: a refused import leaves no dialog offering OK, so WaitUntilDone
            // would time out.
            StartImport(project);

            Assert.Empty(unitOfWork.SlabRepository.GetAll());
            // Refused, not failed: the import's dialog was closed, with no error left in it.
            Assert.Null(dialogs.GetProgressDialogViewModel("ImportFile", 0));
        }

        [Fact]
        public void J8CalculateStoresDimensionResults()
        {
            var unitOfWork = IoC.Get<IUnitOfWork>();
            // With automatic recalculation off, the import stores no dimension results, which the
            // assert below confirms.
            unitOfWork.OtherProjectInformationRepository.SetAutomaticRecalculate(false);
            // The dialog is closed so that the wait after Calculate finds Calculate's own dialog
            // and not this finished one.
            ImportFile(WriteCalculation()).Close();
            Assert.Empty(unitOfWork.DimensionResultRepository.GetAll());

            IoC.Get<ProjectInformationViewModel>().CalculateCommand.Execute(null);
            dialogs.WaitUntilDone();

            // Calculate stores dimension results, among them the line support's, and marks the
            // project as calculated.
            Assert.Contains(unitOfWork.DimensionResultRepository.GetAll(), x => x.ElementGuid == LineSupport);
            Assert.True(unitOfWork.OtherProjectInformationRepository.GetIsCalculated());
        }

        /// <summary>
        /// A line support's result is divided where other objects meet it; with none meeting it,
        /// the result is kept whole from the support's start.
        /// </summary>
        [Fact]
        public void J8ALineSupportThatNothingMeetsKeepsItsWholeResult()
        {
            // Only the imported FEM results are needed; the dimension results stay uncalculated.
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.OtherProjectInformationRepository.SetAutomaticRecalculate(false);
            ImportFile(WriteCalculation()).Close();
            var femResult = unitOfWork.FEMResultRepository.GetAll().First(x => x.ElementGuid == LineSupport);

            // With empty lists of covers, line supports and point supports, nothing meets the
            // support, so nothing divides it.
            var divided = IoC.Get<DivideFEMResult>().DivideFEMResultToList(new List<IElementDefinition<ICoverMark>>(), new List<ILineSupport>(),
                new List<IPointSupport>(), femResult, unitOfWork.LineSupportRepository.Get(LineSupport), false);

            var whole = Assert.Single(divided);
            // The single part starts at offset 0 and keeps all the line results.
            Assert.Equal(0, whole.Offset);
            Assert.Equal(femResult.LineResults.Count, whole.FEMResult.LineResults.Count);
        }

        /// <summary>
        /// The sliding (detach) maximum over several walls is the sliding-worst wall's own, here not
        /// the wall with the larger shear.
        /// </summary>
        [Fact]
        public void TheMaximumSlidingUtilizationIsTheSlidingWorstWallsOwn()
        {
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.OtherProjectInformationRepository.SetAutomaticRecalculate(false);
            // The walls model has two hinged edge connections, W2's and W3's bottoms.
            ImportFile(WriteWalls()).Close();
            foreach (var connection in unitOfWork.EdgeConnectionRepository.GetAll())
            {
                // Every connection is set to detach in local x compression with friction 0.5.
                connection.Detach = DetachEnum.XLocalDirectionCompression;
                connection.FrictionCoefficient = 0.5;
            }
            // Shear 40 on a normal force of 400 slides at 0.2; shear 20 on a normal force of 80 at 0.5.
            var walls = new[] { ("W2", 10.0, -100.0), ("W3", 5.0, -20.0) }.Select(x =>
            {
                var element = unitOfWork.ElementRepository.GetAll().Single(e => e.Name == x.Item1).Guid;
                // The results are added inside Select, so they are stored when ToList runs it,
                // exactly once.
                unitOfWork.DimensionResultRepository.Add(new DimensionResult { ElementGuid = element, LoadCombinationGuid = Uls, Length = 4,
                    ForceDistribution = new ForceDistribution { X = new() { new LineDistribution(0, x.Item2, 4, x.Item2) }, Y = new() { new LineDistribution(0, x.Item3, 4, x.Item3) } } });
                return element;
            }).ToList();

            var shear = IoC.Get<IDesignEdgeConnectionCapacityUtilizationManager>().GetShear();

            // The maximum without detach picks W2, the wall with the larger shear.
            Assert.Equal(walls[0], shear.GetElementMaximumUtilizationNoDetach(walls));
            // The detach maximum is W3's 0.5 to six digits, not W2's value.
            Assert.Equal(0.5, shear.GetMaximumUtilizationDetach(walls), 6);
        }

        /// <summary>
        /// A shell built as a plastic cover is built with the placeholder connection on every edge, on
        /// a copy: the bottom wall's free edge on the line support stays free in the model.
        /// </summary>
        [Fact]
        public void APlasticCoverHasThePlaceholderConnectionOnEveryEdge()
        {
            ImportFile(WriteWalls()).Close();
            // W1 is the bottom wall, whose bottom edge is free on the line support.
            var wall = IoC.Get<IElementJoinedMarkService>().GetFEMShellElements().Single(x => x.Element.Name == "W1");

            // W1 is passed as the only shell, with no slabs or fictitious shells.
            var cover = Assert.Single(IoC.Get<PlasticShellBuilder>().GetShells(new List<IElementDefinition<ISlabMark>>(), new[] { wall },
                new List<IElementDefinition<IFictitiousShellMark>>(), null, true));

            // The rectangular wall gives a cover with four edges.
            Assert.Equal(4, cover.GetShell().GetAllEdges().Count());
            // Every cover edge carries this fixed connection guid.
            Assert.All(cover.GetShell().GetAllEdges(), x => Assert.Equal(new Guid("11111111-1111-1111-1111-111111111111"), x.EdgeConnectionType));
            // W1 itself keeps at least one edge without a connection, so the cover was built on a
            // copy.
            Assert.Contains(wall.GetAllEdges(), x => !x.IsEdgeConnection());
        }

        /// <summary>The export's progress dialog shows the step that reads the analysis results.</summary>
        [Fact]
        public void TheExportDialogShowsReadingTheResults()
        {
            // Constructing the export shows its progress dialog through the Dialogs double, so the
            // lookup below finds it.
            var export = new DialogExportStruXML(IoC.Get<IUnitOfWork>(), "Export");
            var dialog = dialogs.GetProgressDialogViewModel("ExportStruXML");

            // This step writes the language text for reading the results into the dialog.
            export.ReadFEMDesignResults();

            Assert.Contains(new ImportStruXMLLanguage().FEMDesignResults, dialog.MessageStringBuilder.ToString());
            // Ends the step the test opened.
            export.FinishFEMDesignResults();
        }

        [Fact]
        public void J9TheOptimisationSolvesInEquilibrium()
        {
            var unitOfWork = IoC.Get<IUnitOfWork>();
            // Method and solution are set in both the settings and the project information before
            // the import, which reads them.
            unitOfWork.PrefabSettingsRepository.SetMethod(MethodEnum.PrefabPlasticRedistribution);
            unitOfWork.PrefabSettingsRepository.SetSolution(SolutionEnum.PerStorey);
            unitOfWork.OtherProjectInformationRepository.SetSolutionEnum(SolutionEnum.PerStorey);

            var dialog = ImportFile(WriteWalls());

            // The import keeps plastic redistribution as the project's method.
            Assert.Equal(MethodEnum.PrefabPlasticRedistribution, unitOfWork.OtherProjectInformationRepository.GetMethodEnum());
            // Every combination must reach a plastic solution, with the dialog's text as the
            // failure message.
            Assert.All(unitOfWork.LoadCombinationRepository.GetAll(), x => Assert.True(x.IsPlasticSolutionFound, dialog.MessageStringBuilder.ToString()));
            // No message about a missing equilibrium may have been shown.
            Assert.DoesNotContain(dialogs.Messages, x => x.Contains(new PlasticOptimizationLanguage().NotInEquilibrium));
            Assert.NotEmpty(unitOfWork.DimensionResultRepository.GetAll());
            // The bottom line support's Fz in each combination is what the full-structure mode
            // gives for the same calculation.
            double[] Reactions() => unitOfWork.LoadCombinationRepository.GetAll()
                .Select(c => unitOfWork.DimensionResultRepository.GetDimensionResults(LineSupport).Single(x => x.LoadCombinationGuid == c.Guid).GetResultant(ForceType.ForceZ)).ToArray();
            var perStorey = Reactions();
            // A zero reaction would make the comparison below pass trivially.
            Assert.DoesNotContain(0.0, perStorey);
            // Closing it lets the wait after Calculate find Calculate's own dialog.
            dialog.Close();
            unitOfWork.OtherProjectInformationRepository.SetSolutionEnum(SolutionEnum.FullStructure);
            IoC.Get<ProjectInformationViewModel>().CalculateCommand.Execute(null);
            dialogs.WaitUntilDone();
            // Pairs the two runs by the order GetAll returns the combinations in, and compares
            // them to six digits.
            Assert.All(Reactions().Zip(perStorey), x => Assert.Equal(x.First, x.Second, 6));
        }

        /// <summary>
        /// Result counts that disagree with file 101 are the reader's sign of a calculation not
        /// finished: no results, and the code's message.
        /// </summary>
        [Theory]
        [InlineData(0, "FEM Design calculation not finished/Error in reading FEM-Design node result file")]
        [InlineData(2, "FEM Design calculation not finished/Error in reading FEM-Design node result file")]
        [InlineData(9, "FEM Design calculation done without load combinations/Error in reading FEM-Design load combination result file")]
        public void ResultCountsThatDisagreeWithFile101AreRefused(int line, string message)
        {
            // A first import gives the project the state that the result reader works in.
            ImportFile(WriteCalculation());
            // Rewrites the same result files with count key line set to 7; keys 0 and 2 are
            // overwritten, and key 9 is added.
            WriteCalculation(results => results.Counts[line] = 7);

            // The reader returns null and reports the message through the out parameter.
            Assert.Null(IoC.Get<LoadFEMResults>().LoadFEMResultsFiles(out var error));
            Assert.Equal(message, error);
        }
    }
}
