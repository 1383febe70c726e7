/*
 * Estimates how long printing a report takes and shows a progress dialog for it. Initialize builds
 * the dialog view model and registers one time estimate for each report section that the print
 * settings enable. It then closes other dialogs and shows the progress dialog on a new thread.
 * Each section method only records a section key in progressName and returns this object, so a
 * following StartIteration or Finish call acts on that section's estimate. Those calls fetch the
 * view model registered under the "PrintFile" dialog name, waiting until it exists.
 */
using System;
using System.Linq;
using static System.Math;
using System.Threading;
using Common.Language.Default;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.Printing;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.ViewModels.Dialogs.ProgressBox.Builders;

namespace WelveTia.Print.Dialog
{
    public class PrintTimeEstimation : IPrintTimeEstimation, IProgressStartFinish
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementService elementService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Key of the currently selected section; every section method writes it and TimeGuess,
        /// StartIteration and Finish read it, so a section must be selected before those run.
        /// </summary>
        private string progressName;
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// Created in Initialize; IsStarted and Finish replace it with the instance looked up under
        /// "PrintFile", and SetViewModel does the same when it is null.
        /// </summary>
        private DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private Thread dialogThread;

        public PrintTimeEstimation(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IElementService elementService, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementService = elementService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// The view model is built first because TimeGuess writes estimates into it; the dialog is
        /// shown only after every estimate is registered. The returned thread is the one running
        /// the dialog.
        /// </summary>
        public Thread Initialize()
        {
            dialogProgressBoxViewModel = new DialogProgressBoxViewModel
            {
                Title = printingLanguage.Printing,
                CancelText = defaultLanguage.Cancel,
                DialogWindowName = "PrintFile"
            };

            TimeGuess();
            IoC.Get<IUIManager>().CloseAllDialogs();
            dialogThread = new Thread(Dialog);
            // Thread.Start returns at once, so Initialize does not wait for the dialog to close.
            dialogThread.Start();
            return dialogThread;
        }

        private void Dialog()
        {
            IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
        }

        /// <summary>
        /// Each block calls a section method to set progressName and then registers an estimate
        /// under that key, sized by unitOfWork.Size and an iteration count for the work the section
        /// repeats; sections the print settings disable get no estimate.
        /// </summary>
        private void TimeGuess()
        {
            // Tells whether the table of contents is printed; it gates only that section's
            // estimate further down.
            var completeReport = unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();

            // Counted once here and reused later as a multiplier for the elevation
            // load-combination estimate.
            var numberOfLoadCombinations = loadCombinationService.GetAllCalculatedToPrint().Count();

            FileSpecification();

            // The file specification, company information and load-combination summary always get
            // an estimate with one iteration and a reading message.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(1)
                .ReadingMessage(printingLanguage.FileSpecification);

            CompanyInformation();

            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(1)
                .ReadingMessage(printingLanguage.CompanyInformation);

            LoadCombinationInformation();

            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(1)
                .ReadingMessage(printingLanguage.LoadCombinationResume);

            // With no cross sections there is no estimate; otherwise there is one iteration per
            // section, so the section list is read twice.
            if (unitOfWork.SectionRepository.GetAll().Any())
            {
                CrossSections();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(unitOfWork.SectionRepository.GetAll().Count())
                    .ReadingMessage(printingLanguage.CrossSectionsToDestination);
            }

            // The key is set even when the estimate below is skipped.
            TableOfContent();

            if (completeReport)
            {
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(1)
                .ReadingMessage(printingLanguage.TableOfContentPrinting);
            }
  
            if (unitOfWork.PrintSettingsRepository.GetPrintElevations())
            {
                // Counts planes whose normal has an absolute Z of at most 1e-5, that is, a
                // horizontal normal and therefore a vertical plane: a normal of (1, 0, 0) counts,
                // while (0, 0, 1) does not.
                var planes = elementService.GetUniquePlanesToPrintWithPhysicalElements().Count(plane => Abs(plane.NormalVector3D.Z) <= Pow(10, -5));

                Views3D();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(planes)
                    .AddNoDefaultMessage();

                ElevationSummary();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(planes)
                    .AddNoDefaultMessage();

                // The key is set whether or not maximum elevations are printed; only the estimate
                // depends on that setting.
                ElevationMaximum();
                if (unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
                {
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size)
                        .SetIterations(planes)
                        .AddNoDefaultMessage();
                }

                // SingleElements selects the "OnlyShells" key, the same literal used for the FEM
                // shell estimate at the end, so both estimates share one key when both are added.
                SingleElements();

                if (unitOfWork.PrintSettingsRepository.GetPrintSingleShells())
                {
                    // Iterations count only wall elements flagged as printed.
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                  .SetObjectSize(unitOfWork.Size)
                  .SetIterations(elementJoinedMarkService.GetWallElements().Count(x => x.Element.IsElementPrinted))
                  .AddNoDefaultMessage();
                }

                ElevationLoadCombinations();
                // One iteration per pair of vertical plane and load combination: 4 planes and 10
                // combinations give 40.
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(planes * numberOfLoadCombinations)
                    .AddNoDefaultMessage();
            }
            // Counted once, since each floor-plan style below uses one iteration per storey.
            var numberOfStoreys = unitOfWork.StoreyRepository.GetAll().Count();
            if (unitOfWork.PrintSettingsRepository.GetPrintFloorPlan())
            {
                FloorPlan();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(numberOfStoreys)
                    .AddNoDefaultMessage();
            }

            // The two surface load plan sections use the literals "SurfaceLoadPlanLoadCase" and
            // "SurfaceLoadPlanLoadCombination" as keys rather than their method names.
            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases())
            {
                SurfaceLoadPlanLoadCases();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(numberOfStoreys)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCombinations())
            {
                SurfaceLoadPlanLoadCombinations();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(numberOfStoreys)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage())
            {
                FloorPlanOneLoadCombinationPerPage();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(numberOfStoreys)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne())
            {
                FloorPlanAllLoadCombinationsInOne();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(numberOfStoreys)
                    .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType())
            {
                FloorPlanMaximumLoadCombinationType();
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(numberOfStoreys)
                    .AddNoDefaultMessage();
            }

            // Bar graphs for columns, beams and fictitious bars are estimated only when their bar
            // type is printed and the all-combinations or the absolute max/min option is on;
            // iterations are the number of such bars.
            if (unitOfWork.PrintSettingsRepository.GetPrintColumns())
            {
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations() || unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    ColumnGraphs();
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size)
                        .SetIterations(unitOfWork.BarRepository.GetAllColumns().Count())
                        .AddNoDefaultMessage();
                }
            }


            if (unitOfWork.PrintSettingsRepository.GetPrintBeams())
            {
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations() || unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    BeamGraphs();
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size)
                        .SetIterations(unitOfWork.BarRepository.GetAllBeams().Count())
                        .AddNoDefaultMessage();
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars())
            {
                // Counted before the inner check, and only elements flagged as printed count.
                var numberOfFictitiousElements = elementJoinedMarkService.GetFictitiousBarElements().Count(x => x.Element.IsElementPrinted);
                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations() || unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    FictitiousBarGraphs();
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size)
                        .SetIterations(numberOfFictitiousElements)
                        .AddNoDefaultMessage();
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintSingleShells())
            {

                // Registered under the literal "OnlyShells" without calling a section method, so
                // progressName stays on the last section selected above.
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("OnlyShells")
                    .SetObjectSize(unitOfWork.Size)
                    .SetIterations(elementJoinedMarkService.GetFEMShellElements().Count(x => x.Element.IsElementPrinted))
                    .AddNoDefaultMessage();
            }
        }

        /// <summary>
        /// Section methods such as this one change only progressName and return this object, so
        /// StartIteration or Finish can be chained onto the chosen section.
        /// </summary>
        public IProgressStartFinish FileSpecification()
        {
            progressName = nameof(FileSpecification);
            return this;
        }

        public IProgressStartFinish LoadCombinationInformation()
        {
            progressName = nameof(LoadCombinationInformation);
            return this;
        }

        public IProgressStartFinish CrossSections()
        {
            progressName = nameof(CrossSections);
            return this;
        }

        public IProgressStartFinish CompanyInformation()
        {
            progressName = nameof(CompanyInformation);
            return this;
        }

        public IProgressStartFinish TableOfContent()
        {
            progressName = nameof(TableOfContent);
            return this;
        }

        public IProgressStartFinish Views3D()
        {
            progressName = nameof(Views3D);
            return this;
        }

        public IProgressStartFinish SingleElements()
        {
            progressName = "OnlyShells";
            return this;
        }

        public IProgressStartFinish ElevationSummary()
        {
            progressName = nameof(ElevationSummary);
            return this;
        }

        public IProgressStartFinish ElevationMaximum()
        {
            progressName = nameof(ElevationMaximum);
            return this;
        }

        public IProgressStartFinish ElevationLoadCombinations()
        {
            progressName = nameof(ElevationLoadCombinations);
            return this;
        }

        public IProgressStartFinish SurfaceLoadPlanLoadCases()
        {
            progressName = "SurfaceLoadPlanLoadCase";
            return this;
        }

        public IProgressStartFinish SurfaceLoadPlanLoadCombinations()
        {
            progressName = "SurfaceLoadPlanLoadCombination";
            return this;
        }

        public IProgressStartFinish FloorPlan()
        {
            progressName = nameof(FloorPlan);
            return this;
        }

        public IProgressStartFinish FloorPlanAllLoadCombinationsInOne()
        {
            progressName = nameof(FloorPlanAllLoadCombinationsInOne);
            return this;
        }

        public IProgressStartFinish FloorPlanOneLoadCombinationPerPage()
        {
            progressName = nameof(FloorPlanOneLoadCombinationPerPage);
            return this;
        }

        public IProgressStartFinish FloorPlanMaximumLoadCombinationType()
        {
            progressName = nameof(FloorPlanMaximumLoadCombinationType);
            return this;
        }

        public IProgressStartFinish BeamGraphs()
        {
            progressName = nameof(BeamGraphs);
            return this;
        }

        public IProgressStartFinish ColumnGraphs()
        {
            progressName = nameof(ColumnGraphs);
            return this;
        }

        public IProgressStartFinish FictitiousBarGraphs()
        {
            progressName = nameof(FictitiousBarGraphs);
            return this;
        }

        /// <summary>
        /// When the field is null, SetViewModel first waits for the dialog; the result then comes
        /// from a fresh lookup that replaces the field, and is true only when that lookup returns a
        /// view model.
        /// </summary>
        public bool IsStarted()
        {
            SetViewModel();
            dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);
            if (dialogProgressBoxViewModel != null)
            {
                return true;
            }

            return false;
        }

        public DialogProgressBoxViewModel GetViewModel()
        {
            SetViewModel();
            return dialogProgressBoxViewModel;
        }

        /// <summary>
        /// Starts timing an iteration of the section last selected through progressName.
        /// </summary>
        public void StartIteration()
        {
            SetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.StartIteration(progressName);
        }

        /// <summary>
        /// Clearing the field forces SetViewModel to fetch the view model again, so the estimate is
        /// finished on the instance currently registered under "PrintFile" rather than on a cached
        /// one.
        /// </summary>
        public void Finish()
        {
            dialogProgressBoxViewModel = null;
            SetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation(progressName);
        }

        /// <summary>
        /// Returns at once when a view model is cached; otherwise it repeats the lookup by dialog
        /// name, with no pause of its own between attempts, and returns only once one is found, so
        /// callers block until the progress dialog is registered.
        /// </summary>
        private void SetViewModel()
        {
            if (dialogProgressBoxViewModel != null)
            {
                return;
            }
            
            dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);
            while (dialogProgressBoxViewModel == null)
            {
                dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);
            }
        }
    }
}
