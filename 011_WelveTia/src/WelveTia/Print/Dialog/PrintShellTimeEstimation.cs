/*
 * Registers time estimates for each print section with a progress dialog model, then acts as the
 * progress handle that print code reports into while it runs. Initialize builds the model, fills
 * it through TimeGuess, closes other dialogs and starts a thread that builds and fills a fresh
 * model, signals estimatesReady and shows the dialog; the caller is released only after that
 * signal. Each section method stores a key in progressName and returns this, so a later
 * StartIteration or Finish call acts on the estimate registered under that key. Those two calls,
 * like IsStarted and GetViewModel, first look the model up again by the window name "PrintFile"
 * through SetViewModel.
 */
using System;
using System.Linq;
using System.Threading;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.ImportStruXML;
using Domain.Language.Printing;
using Domain.Services.Element;
using Domain.UnitOfWork;
using MoreLinq;

namespace WelveTia.Print.Dialog
{
    public class PrintShellTimeEstimation : IPrintTimeEstimation, IProgressStartFinish
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;

        /// <summary>
        /// Key of the current section, linking the estimate added in TimeGuess with the
        /// StartIteration and Finish calls that follow a section method; every section method call
        /// overwrites it.
        /// </summary>
        private string progressName;
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        /// <summary>
        /// Shared by Initialize, the dialog thread and the progress calls; SetViewModel replaces it
        /// with the model the UI holds under "PrintFile".
        /// </summary>
        private DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private Thread dialogThread;
        /// <summary>
        /// Starts unset and is reset again in Initialize, so Initialize blocks until the dialog
        /// thread has registered its estimates.
        /// </summary>
        private readonly ManualResetEventSlim estimatesReady = new ManualResetEventSlim(false);
        
        public PrintShellTimeEstimation(IUnitOfWork unitOfWork, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
        }

        /// <summary>
        /// Returns the started dialog thread so the caller can keep track of it; by the time it
        /// returns, that thread has already run TimeGuess on its own model.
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

            // Other dialogs are closed before the print dialog thread starts.
            IoC.Get<IUIManager>().CloseAllDialogs();
            
            estimatesReady.Reset();
            dialogThread= new Thread(Dialog);
            dialogThread.Start();
            // Without this wait, print code could call StartIteration before the thread's
            // estimates are registered.
            estimatesReady.Wait();

            return dialogThread;
        }
        
        /// <summary>
        /// Body of the dialog thread: builds a fresh model with the same title, cancel text and
        /// window name as Initialize, so the model the UI finds under "PrintFile" carries estimates
        /// registered on this thread.
        /// </summary>
        private void Dialog()
        {
            dialogProgressBoxViewModel = new DialogProgressBoxViewModel
            {
                Title = printingLanguage.Printing,
                CancelText = defaultLanguage.Cancel,
                DialogWindowName = "PrintFile"
            };
            TimeGuess();
            // Signalled after the estimates exist and before the dialog is shown, so Initialize's
            // wait depends only on TimeGuess and not on how long showing the dialog takes.
            estimatesReady.Set();

            IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
        }

        /// <summary>
        /// Registers one estimate per print section that the settings enable, in print order. Each
        /// block calls the section method first so progressName holds that section's key when
        /// AddNewTimeEstimates reads it. Every estimate uses unitOfWork.Size as object size and an
        /// iteration count matching how often the section repeats its work.
        /// </summary>
        private void TimeGuess()
        {
            // Read once up front; the table of contents estimate further down depends on it.
            var tablesOfContent = unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();
            // Number of load combinations to print, used as a multiplier for the elevation load
            // combination and bar graph sections.
            var loadCombinationCount = unitOfWork.LoadCombinationRepository.GetAllToPrint().Count();
            
            //File specifications
            FileSpecification();
            
                // Fixed sections such as this one run once, so they get one iteration and a
                // reading message; later per-item sections use AddNoDefaultMessage instead.
                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size).SetIterations(1)
                    .ReadingMessage(printingLanguage.FileSpecification);

            //Company information
            CompanyInformation();

                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size).SetIterations(1).ReadingMessage(printingLanguage.CompanyInformation);

            //Load Combination list
            LoadCombinationInformation();

                dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                    .SetObjectSize(unitOfWork.Size).SetIterations(1)
                    .ReadingMessage(printingLanguage.LoadCombinationResume);

            //Cross section to destination
            if (unitOfWork.SectionRepository.GetAll().Any())
            {
                CrossSections();

                    // One iteration per cross section; the block is skipped when the repository is
                    // empty, so no CrossSections estimate exists then.
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(unitOfWork.SectionRepository.GetAll().Count())
                        .ReadingMessage(printingLanguage.CrossSectionsToDestination);
            }

            //Table of content
            TableOfContent();

            //Table of content printing 
            if (tablesOfContent)
            {
                    // TableOfContent sets the key even when tables of contents are off; in that
                    // case no estimate is added under it.
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(1).ReadingMessage(printingLanguage.TableOfContentPrinting);
            }


            // The storey count is the iteration count of every floor plan and surface load plan
            // section below.
            var numberOfStoreyTypes = unitOfWork.StoreyRepository.GetAll().Count();

            //View 3D
            if (unitOfWork.PrintSettingsRepository.GetPrintElevations())
            {
                // Counts planes whose normal has an absolute Z component no larger than 1e-5, that
                // is vertical planes: a normal of (1, 0, 0) is counted, a normal of (0, 0, 1) is
                // not.
                var numberOfPlanesInPhysicalElementsToPrint =
                    elementService.GetUniquePlanesToPrintWithPhysicalElements()
                        .Count(plane => !(Math.Abs(plane.NormalVector3D.Z) > Math.Pow(10, -5)));
                Views3D();

                    // Views3D, ElevationSummary and ElevationMaximum each repeat once per counted
                    // plane.
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfPlanesInPhysicalElementsToPrint).AddNoDefaultMessage();

                //Elevation summary
                ElevationSummary();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfPlanesInPhysicalElementsToPrint).AddNoDefaultMessage();

                //Elevation summary maximum
                ElevationMaximum();

                // ElevationMaximum sets its key before this check, but its estimate exists only
                // when maximum elevations are also enabled.
                if (unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
                {
                        dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                            .SetObjectSize(unitOfWork.Size).SetIterations(numberOfPlanesInPhysicalElementsToPrint).AddNoDefaultMessage();
                }

                //Elevation load combinations
                ElevationLoadCombinations();

                    // One iteration per plane and load combination: 4 vertical planes and 3 load
                    // combinations give 12 iterations.
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size)
                        .SetIterations(numberOfPlanesInPhysicalElementsToPrint * loadCombinationCount).AddNoDefaultMessage();
            }

            //Floor plan
            if (unitOfWork.PrintSettingsRepository.GetPrintFloorPlan())
            {
                FloorPlan();

                    // This floor plan and the surface load and floor plan variants below each
                    // repeat once per storey, each guarded by its own print setting.
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfStoreyTypes).AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases())
            {
                SurfaceLoadPlanLoadCases();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfStoreyTypes).AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCombinations())
            {
                SurfaceLoadPlanLoadCombinations();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfStoreyTypes).AddNoDefaultMessage();
            }

            //Floor plans

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage())
            {
                FloorPlanOneLoadCombinationPerPage();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfStoreyTypes).AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne())
            {
                FloorPlanAllLoadCombinationsInOne();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfStoreyTypes).AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType())
            {
                FloorPlanMaximumLoadCombinationType();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(numberOfStoreyTypes).AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintColumns())
            {
                ColumnGraphs();

                    // Column, beam and fictitious bar graphs repeat per bar and load combination:
                    // 10 columns and 3 load combinations give 30 iterations.
                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(unitOfWork.BarRepository.GetAllColumns().Count() * loadCombinationCount)
                        .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintBeams())
            {
                BeamGraphs();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(unitOfWork.BarRepository.GetAllBeams().Count() * loadCombinationCount)
                        .AddNoDefaultMessage();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars())
            {
                FictitiousBarGraphs();

                    dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates(progressName)
                        .SetObjectSize(unitOfWork.Size).SetIterations(unitOfWork.BarRepository.GetAllFictiousBars().Count() * loadCombinationCount)
                        .AddNoDefaultMessage();
            }
        }

        /// <summary>
        /// Each section method only sets the key and returns this, so callers write e.g.
        /// BeamGraphs().StartIteration() or FileSpecification().Finish() to act on that section's
        /// estimate.
        /// </summary>
        public IProgressStartFinish FileSpecification()
        {
            progressName = "FileSpecification";
            return this;
        }

        public IProgressStartFinish LoadCombinationInformation()
        {
            progressName = "LoadCombinationInformation";
            return this;
        }

        public IProgressStartFinish CrossSections()
        {
            progressName = "CrossSections";
            return this;
        }

        public IProgressStartFinish CompanyInformation()
        {
            progressName = "CompanyInformation";
            return this;
        }

        public IProgressStartFinish TableOfContent()
        {
            progressName = "TableOfContent";
            return this;
        }
        
        public IProgressStartFinish Views3D()
        {
            progressName = "Views3D";
            return this;
        }

        public IProgressStartFinish ElevationSummary()
        {
            progressName = "ElevationSummary";
            return this;
        }

        public IProgressStartFinish ElevationMaximum()
        {
            progressName = "ElevationMaximum";
            return this;
        }

        public IProgressStartFinish ElevationLoadCombinations()
        {
            progressName = "ElevationLoadCombinations";
            return this;
        }

        /// <summary>
        /// The key is singular while the method name is plural; TimeGuess and callers both go
        /// through this method, so they still use the same key.
        /// </summary>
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
            progressName = "FloorPlan";
            return this;
        }

        public IProgressStartFinish FloorPlanAllLoadCombinationsInOne()
        {
            progressName = "FloorPlanAllLoadCombinationsInOne";
            return this;
        }

        public IProgressStartFinish FloorPlanOneLoadCombinationPerPage()
        {
            progressName = "FloorPlanOneLoadCombinationPerPage";
            return this;
        }

        public IProgressStartFinish FloorPlanMaximumLoadCombinationType()
        {
            progressName = "FloorPlanMaximumLoadCombinationType";
            return this;
        }

        public IProgressStartFinish BeamGraphs()
        {
            progressName = "BeamGraphs";
            return this;
        }

        public IProgressStartFinish ColumnGraphs()
        {
            progressName = "ColumnGraphs";
            return this;
        }

        public IProgressStartFinish FictitiousBarGraphs()
        {
            progressName = "FictitiousBarGraphs";
            return this;
        }
        
        /// <summary>
        /// Waits in SetViewModel until the UI holds a model under "PrintFile", then looks it up
        /// once more and returns true only if that second lookup found one.
        /// </summary>
        public bool IsStarted()
        {
            SetViewModel();
            dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);
            if (dialogProgressBoxViewModel is not null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the model the UI currently holds, blocking until one exists.
        /// </summary>
        public DialogProgressBoxViewModel GetViewModel()
        {
            SetViewModel();
            
            return dialogProgressBoxViewModel;
        }

        /// <summary>
        /// Starts an iteration of the estimate keyed by the last section method called; the key is
        /// shared, so a section method called in between redirects later calls to another estimate.
        /// </summary>
        public void StartIteration()
        {
            SetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.StartIteration(progressName);
        }
        
        /// <summary>
        /// Ends the time estimate of the section last selected by a section method.
        /// </summary>
        public void Finish()
        {
            SetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation(progressName);
        }
        
        /// <summary>
        /// Re-fetches the model so progress calls act on the instance the UI holds rather than one
        /// built earlier.
        /// </summary>
        private void SetViewModel()
        {
            dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);

            // Polls with no pause in this loop until the dialog exists, so it does not return
            // while nothing is registered under "PrintFile".
            while (dialogProgressBoxViewModel is null)
            {
                dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 1000);
            }
        }
    }
}
