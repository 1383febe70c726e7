using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;
using Common.DataModels;
using Common.Enum;
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Services.ProjectInformation;
using Common.Services.Settings;
using Common.ViewModels.Dialogs.Save;
using DataStructureDimension.Enums;
using Domain.Converter;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.LoadCombination;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using Domain.File.IO;
using Domain.UnitOfWork;
using PribeDex.Interop.StruXml.Data;
using Program.Tests.Start;
using WelveTia.ViewModels.Pages;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// Save, StruXML export and Excel export from the file menu and the Export page: the project is saved to a file that
    /// opens again, and the page's StruXML and Excel exports write the project's shells, loads and
    /// results.
    /// </summary>
    [Collection("IoC")]
    public class SaveAndExportTests
    {
        private static void OpenProject()
        {
            var project = ExcelExportTests.ProjectWithAShell();
            project.SlabMarks.Single().PhysicalAlignment = new[] { new Point2D(0, 0) };
            var uls = Guid.NewGuid();
            project.LoadCombinations.Add(new LoadCombinationDto
            {
                Guid = uls, Name = "ULS", Active = true, Print = true, IsPlasticSolutionFound = true, LoadCombinationType = LoadCombinationType.Ultimate
            });
            project.LoadCombinationLoadCases.Add(new LoadCombinationLoadCaseDto
            {
                Guid = Guid.NewGuid(), LoadCombination = uls, LoadCase = project.LoadCases[0].Guid, Coefficient = 1.35
            });
            IoC.Get<IUnitOfWork>().ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
        }

        [Fact]
        public async System.Threading.Tasks.Task SaveWritesTheProjectToAFileThatOpensAgain()
        {
            var folder = TheProgram.Start();
            Licence.BindFull();
            TestDialogs.Bind(null);
            OpenProject();
            var path = Path.Combine(folder, "tower.pfp");
            File.WriteAllText(path, "");
            IoC.Get<IDefaultFileLocations>().FilePath = path;
            IoC.Get<IDefaultProjectInformationRepository>().UpdateFileType(FileTypes.PREFAB);

            Assert.True(await IoC.Get<ISaveFileService>().SaveFile());

            var database = IoC.Get<IDatabaseDimension>();
            database.Initialize(path);
            Assert.Equal("W1", database.GetElements().Single().Name);
            Assert.Equal("Level 1", database.GetStoreys().Single().Name);
            Assert.Equal("ULS", database.GetLoadCombinations().Single().Name);
        }

        /// <summary>The Export page of the opened project, its save dialog answering path, every combination ticked.</summary>
        private static ExportViewModel ExportPage(string path)
        {
            Licence.BindFull();
            TestDialogs.Bind(path);
            OpenProject();
            var page = IoC.Get<ExportViewModel>();
            // The page starts with no load combination chosen; the user ticks them all.
            page.LoadCombinationTypeViewModel.IsAllLoadCombinationsSelected = true;
            page.LoadCombinationTypeViewModel.IsAllLoadCombinationsSelectedCommand.Execute(null);
            return page;
        }

        [Fact]
        public void TheExportPageWritesTheShellsAndTheirLoadsAsStruXML()
        {
            var path = Path.Combine(TheProgram.Start(), "plates.struxml");
            var page = ExportPage(path);
            page.SelectedExportStruXML = ExportStruXMLEnum.OtherShellsEdgeConnectionsResultPlane;

            page.ExportStruXMLCommand.Execute(null);

            var entities = Database.Load(path).Entities;
            Assert.Equal("W1", entities.Slab.Single().Name);
            Assert.Equal(12, entities.Loads.Point_load.Single().Load.Val);
            Assert.Contains(entities.Loads.Load_case, x => x.Name == "Dead load");
        }

        /// <summary>
        /// A point load beside its wall is moved onto the wall's outline with moment loads that
        /// make up for the move, one about each axis, so together they give the move's moment:
        /// 12 kN moved by (-1, -1, 0) gives (-12, 12, 0), of size 12·√2.
        /// </summary>
        [Fact]
        public void APointLoadMovedOntoItsWallIsWrittenWithTheMomentOfTheMove()
        {
            var path = Path.Combine(TheProgram.Start(), "moved-load.struxml");
            var page = ExportPage(path);
            page.SelectedExportStruXML = ExportStruXMLEnum.OtherShellsEdgeConnectionsResultPlane;
            IoC.Get<IUnitOfWork>().PointLoadRepository.GetAll().Single().Placement = new Point3D(6, 6, 0);

            page.ExportStruXMLCommand.Execute(null);

            var moments = Database.Load(path).Entities.Loads.Point_load.Where(x => x.Load_type == Force_load_type.Moment).ToList();
            var moment = new Point3D(moments.Sum(x => x.Load.Val * x.Direction.X), moments.Sum(x => x.Load.Val * x.Direction.Y), moments.Sum(x => x.Load.Val * x.Direction.Z));
            Assert.Equal(12 * Math.Sqrt(2), moment.GetLength(), 3);
        }

        [Fact]
        public void TheExportPageWritesTheResultsWorkbookWithItsSheets()
        {
            var path = Path.Combine(TheProgram.Start(), "results.xlsx");
            var page = ExportPage(path);
            IoC.Get<IDataServiceSettings>().UpdateOpenExcel(false);

            page.ExportExcelCommand.Execute(null);

            using var workbook = new XLWorkbook(path);
            // The element's results, their maxima and its point load; sheets with no rows are left out.
            Assert.Equal(new[] { "Shell elements", "Max", "Point loads" }, workbook.Worksheets.Select(x => x.Name));
            Assert.Contains("12", workbook.Worksheet("Point loads").CellsUsed().Select(cell => cell.GetString()));
        }

        /// <summary>
        /// The test dialogs as the user answers them when saving: Save to the question whether to
        /// save the open file, and the first file type in the save dialog.
        /// </summary>
        public class SavingDialogs : TestDialogs
        {
            public static void Bind(string savePath)
            {
                TestDialogs.Bind(savePath);
                IoC.Kernel.Rebind<IUIManager>().ToConstant(Create<IUIManager, SavingDialogs>());
            }

            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name == nameof(IUIManager.ShowVerifyCancelMessage))
                    return YesNoCancel.Yes;
                if (args.FirstOrDefault() is SaveFileDialogViewModel dialog)
                    dialog.SelectedValue = dialog.Filters.First();
                return base.Invoke(method, args);
            }
        }

        /// <summary>
        /// A project imported from the analysis program, asked to be saved before another file is
        /// opened: the user closes the dialog that asks where, so nothing is saved and the project
        /// stays open.
        /// </summary>
        [Fact]
        public void AnOpenProjectThatIsNotSavedBeforeAnotherFileOpensStaysOpen()
        {
            var folder = TheProgram.Start();
            Licence.BindFull();
            OpenProject();
            IoC.Get<IDefaultFileLocations>().FilePath = Path.Combine(folder, "tower.str");
            IoC.Get<IDefaultProjectInformationRepository>().UpdateFileType(FileTypes.StruXML);
            SavingDialogs.Bind(null);

            Assert.Equal(YesNoCancel.Cancel, IoC.Get<CloseOpenFile>().SaveOpenFileYesNoCancel());
        }

        /// <summary>
        /// A project opened from the analysis program's results file, saved as a project file into a
        /// folder that is gone: the save fails, and a later Save still treats the open file as the
        /// results file and does not write a project file over it.
        /// </summary>
        [Fact]
        public async System.Threading.Tasks.Task AFailedSaveAsLeavesTheOpenFileAsItWasForTheNextSave()
        {
            var folder = TheProgram.Start();
            Licence.BindFull();
            OpenProject();
            var path = Path.Combine(folder, "tower.strFEM");
            File.WriteAllText(path, "results");
            IoC.Get<IDefaultFileLocations>().FilePath = path;
            IoC.Get<IDefaultProjectInformationRepository>().UpdateFileType(FileTypes.strFEM);
            SavingDialogs.Bind(Path.Combine(folder, "gone", "tower.prefab"));
            var save = IoC.Get<ISaveFileService>();

            await Assert.ThrowsAsync<DirectoryNotFoundException>(save.SaveFileAs);
            await save.SaveFile();

            Assert.Equal("results", File.ReadAllText(path));
        }
    }
}
