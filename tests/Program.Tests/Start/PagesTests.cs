using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Common.DataModels;
using Common.Enum;
using Common.FileManagement;
using Common.Interfaces.License;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Services.ProjectInformation;
using Common.ViewModels;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.FileControl;
using Common.ViewModels.Pages;
using Domain.Converter;
using Domain.Converter.StruXML.Loads;
using Domain.File.IO;
using Domain.License;
using Domain.Models.Settings;
using Domain.Services.Bar.Anchorage;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.Excel;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PREFAB.UserManual.ViewModels;
using PribeDex.Eyeshot.Helpers;
using WelveTia.ViewModels.Pages;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The main window and its pages: each view model and each service their commands ask for
    /// comes from the program's own wiring, and navigation stores the settings of the page left.
    /// </summary>
    [Collection("IoC")]
    public class PagesTests
    {
        [Fact]
        public void TheWindowAndItsPagesGetTheirViewModelsAndTheServicesTheirCommandsAskFor()
        {
            TheProgram.Start();
            // The Export page asks the licence as it is built.
            Licence.BindFull();
            var viewModels = new[]
            {
                typeof(global::Common.ViewModels.FileControl.TopMenuControlViewModel), typeof(FileControlViewModel),
                typeof(OpenFileControlViewModel), typeof(SaveFileControlViewModel), typeof(ExportViewModel), typeof(ProjectInformationViewModel), typeof(PrintViewModel),
                typeof(DefaultProjectViewModel), typeof(SettingsViewModel), typeof(UserManualViewModel), typeof(IApplicationInformation),
                typeof(WelveTia.Controls.IProfileSettingsViewModel)
            };
            // What the commands resolve as they run (the import and the printer belong to their own jobs);
            // the window's view model (WPF) asks for the licence notifier and, on closing, IBeforeClose.
            var commands = new[]
            {
                typeof(IGoToPage), typeof(IBeforePageChange), typeof(IBeforeClose), typeof(ILicenseActivationNotifier),
                typeof(ISaveFileService), typeof(IExport), typeof(IStruXMLExport), typeof(IStruXMLConverter), typeof(IExcelBuilder)
            };
            // The 3D page's view model and its model loader hold WPF types: what their constructors ask for.
            var eyeshot = new[]
            {
                typeof(IUnitOfWork), typeof(IStruXMLExport), typeof(IFileLocations), typeof(IElementJoinedMarkService), typeof(IBuildingSelector),
                typeof(IElementService), typeof(IExcelBuilder), typeof(ISlabGeometryConverterService), typeof(ICoverSubtractionService), typeof(EyeshotProjectData),
                typeof(IDesignEdgeConnectionCapacityUtilizationManager), typeof(IAnchorageCapacityUtilizationManager), typeof(ILoadCombinationService)
            };

            foreach (var type in viewModels.Concat(commands).Concat(eyeshot))
                Assert.NotNull(IoC.Kernel.Get(type));
            using (IoC.Get<PREFAB.ViewModels.MainWindow.TopMenuControlViewModel>()) { }
        }

        [Fact]
        public void APageChangeShowsThePageAndSavesTheSettingsOfThePageLeft()
        {
            var folder = TheProgram.Start();
            var goToPage = IoC.Get<IGoToPage>();
            var settings = IoC.Get<IUnitOfWork>().PrefabSettingsRepository;
            goToPage.GoToSettingsPage();
            var assignLoads = !settings.GetAssignLoadsStruXML();
            settings.SetAssignLoadsStruXML(assignLoads);

            goToPage.GoToAboutPage();

            Assert.Equal(ApplicationPage.AboutPage, IoC.Get<ApplicationViewModel>().CurrentPage);
            var saved = IoC.Get<IFileManager>().ReadFromJsonFile(Path.Combine(folder, "Settings.json"), new WelveTiaDefaultSettings());
            Assert.Equal(assignLoads, saved.AssignLoadsStruXML);
        }

        [Fact]
        public void TheDefaultProjectPageOffersEachNationalAnnexAndKeepsTheOneChosen()
        {
            TheProgram.Start();
            var page = IoC.Get<DefaultProjectViewModel>();

            Assert.Equal(Enum.GetValues<NationalAnnexEnum>(), page.NationalAnnexes.Select(x => x.NationalAnnex));
            Assert.Equal("Finland", page.NationalAnnexes.Single(x => x.NationalAnnex == NationalAnnexEnum.Finland).Name);
            page.NationalAnnex = NationalAnnexEnum.Finland;

            Assert.Equal(NationalAnnexEnum.Finland, IoC.Get<IDefaultProjectInformationRepository>().GetNationalAnnex());
            Assert.Equal(NationalAnnexEnum.Finland, IoC.Get<DefaultProjectViewModel>().NationalAnnex);
        }
    }

    /// <summary>A licence that holds the given licence types (commercial or not) and checks out nothing more.</summary>
    internal class Licence : ILicenseSystem
    {
        private readonly bool commercial;
        private readonly LicenseType[] held;

        /// <summary>Binds a commercial full licence, for tests that begin behind the licence check.</summary>
        public static void BindFull() => IoC.Kernel.Rebind<ILicenseSystem>().ToConstant(new Licence(true, LicenseType.Full));

        public Licence(bool commercial, params LicenseType[] held)
        {
            this.commercial = commercial;
            this.held = held;
        }

        public Task<bool> InitAsync() => Task.FromResult(true);
        public Task<bool> CheckoutLicenseAsync(List<LicenseType> licenseTypes) => Task.FromResult(false);
        public Task<bool> HasActiveLicenseAsync(LicenseType licenseType) => Task.FromResult(held.Contains(licenseType));
        public Task<bool> HasActiveLicenseAsync() => Task.FromResult(held.Any());
        public Task CloseAsync() => Task.CompletedTask;
        public Task<string> GetApplicationNameExtensionAsync() => Task.FromResult(string.Empty);
        public Task<bool> IsCommercialAsync() => Task.FromResult(commercial);
        public Task<bool> CanCalculateAsync() => Task.FromResult(held.Any());
    }

    /// <summary>
    /// The dialogs, which App binds to WPF windows and the load adjustment shows as one: a save
    /// dialog answers SavePath, a progress dialog is one the user has closed, every other dialog
    /// answers nothing.
    /// </summary>
    public class TestDialogs : DispatchProxy
    {
        public static string SavePath;

        public static void Bind(string savePath)
        {
            SavePath = savePath;
            IoC.Kernel.Rebind<IUIManager>().ToConstant(Create<IUIManager, TestDialogs>());
            IoC.Kernel.Rebind<ILoadAdjustmentErrorReporter>().ToConstant(Create<ILoadAdjustmentErrorReporter, TestDialogs>());
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (method.Name.StartsWith("SaveFileDialog"))
                return SavePath;
            if (method.ReturnType == typeof(DialogProgressBoxViewModel))
            {
                var closed = new DialogProgressBoxViewModel();
                closed.Close();
                return closed;
            }
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
