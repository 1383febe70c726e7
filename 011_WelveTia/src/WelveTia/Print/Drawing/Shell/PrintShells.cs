/*
 * Prints shell reports to PDF and prints drawings plane by plane. Each report method first gathers
 * the chosen elements and opens a progress dialog through Dialog. It then builds the PDF on a new
 * thread, which writes its progress and errors into the view model held in
 * _dialogProgressBoxViewModel. The PDF goes to _filePath, which is a fresh temporary file unless
 * SetPath was called first. PrintPlanesOneByOne instead changes the print settings and element
 * print flags for each plane, calls the printer once per plane, and puts them back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.File.IO;
using Domain.Language.Printing;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Print;
using Domain.Print;
using Domain.Services.Element;
using Domain.Services.Print.Shells;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Element;
using WelveTia.Print.FrontPage;

namespace WelveTia.Print.Drawing.Shell
{
    public class PrintShells : IPrintShells
    {
        private readonly DefaultLanguage _defaultLanguage = new DefaultLanguage();
        private readonly PrintingLanguage _printingLanguage = new PrintingLanguage();
        private readonly IPdfBuilder _pdfBuilder;
        private readonly IBuildingSelector _buildingSelector;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IElementJoinedMarkService _elementJoinedMarkService;
        private readonly PdfIcons _pdfIcons;
        private readonly CompanyInformation _companyInformation;
        /// <summary>
        /// Not readonly because SetPath replaces it. The report threads pass it to the builder only
        /// when the builder is still closed.
        /// </summary>
        private string _filePath;
        private readonly PrintShellEdgeConnections _printShellEdgeConnections;
        private readonly PrintShellDesignReport _printShellDesignReport;

        /// <summary>
        /// Created on the calling thread in Dialog and written by the report thread. The edge
        /// connection worker replaces it with the view model fetched from the UI.
        /// </summary>
        private DialogProgressBoxViewModel _dialogProgressBoxViewModel;
        public PrintShells(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IFileLocations fileLocations, IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PrintShellDesignReport printShellDesignReport, PrintShellEdgeConnections printShellEdgeConnections, PdfIcons pdfIcons, CompanyInformation companyInformation)
        {
            _unitOfWork = unitOfWork;
            _elementJoinedMarkService = elementJoinedMarkService;
            _pdfBuilder = pdfBuilder;
            _buildingSelector = buildingSelector;
            _printShellDesignReport = printShellDesignReport;
            _printShellEdgeConnections = printShellEdgeConnections;
            _pdfIcons = pdfIcons;
            _companyInformation = companyInformation;
            // A new GUID per instance gives each instance its own default file name in the temp
            // directory.
            _filePath = $"{fileLocations.TempDirectory}\\{Guid.NewGuid()}.pdf";
        }

        /// <summary>
        /// Returns this so a path can be set fluently before a print call. This path replaces the
        /// constructor's default one and is given to the PDF builder.
        /// </summary>
        public IPrintShells SetPath(string inputFilePath)
        {
            _filePath = inputFilePath;
            _pdfBuilder.Path(_filePath);
            return this;
        }

        public void PrintShellsEdgeConnections(IEnumerable<Guid> elementGuids)
        {
            // This slab list only sizes the progress estimate in Dialog. The worker rereads slabs,
            // and also fictitious shells, from the same guids.
            var elements = _elementJoinedMarkService.GetSlabElements(elementGuids).ToList();
            Dialog(elements, "ShellEdgeConnections");
            // The report runs on a separate thread, so this call returns at once. The dialog it
            // writes to was created just before by Dialog.
            var thread = new Thread(() => PrintShellsEdgeConnectionsReports(elementGuids));
            thread.Start();
        }

        /// <summary>
        /// Opens the PDF if needed and adds company information. It then adds each selected slab,
        /// followed by each selected fictitious shell, and closes the PDF. Finally it turns the
        /// dialog button into OK, or shows the error message on failure.
        /// </summary>
        public void PrintShellsEdgeConnectionsReports(IEnumerable<Guid> elementGuids)
        {
            try
            {
                // The stored view model is replaced by one fetched from the UI under the window
                // name "PrintFile", which is the name Dialog set for the dialog it just showed.
                _dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 10000);
                // The message gets a heading line, then a count label. Each element's text is
                // appended after that label and removed again once the element is done.
                _dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(_printingLanguage.PrintingShells);
                _dialogProgressBoxViewModel.MessageStringBuilder.IsEllipsisAtEnd(true);
                _dialogProgressBoxViewModel.MessageStringBuilder.Append(_printingLanguage.NumberOfPrintedShells + " ");

                // Without SetPath no document is open, and the report goes to the default path.
                if (_pdfBuilder.Get.IsClosed())
                {
                    _pdfBuilder.Path(_filePath);
                }

                _companyInformation.AddToDocument();

                // The guids are listed once so that both joins use the same set. The joins follow
                // the order of the service's element lists, not the order of the guids. A guid
                // that matches no element is dropped, and a guid given twice adds its element
                // twice.
                var selectedGuids = elementGuids.ToList();
                var slabElements = _elementJoinedMarkService.GetSlabElements().Join(
                    selectedGuids,
                    element => element.Element.Guid,
                    guid => guid,
                    (elementDefinition, _) => elementDefinition
                ).ToList();

                var fictitiousElements = _elementJoinedMarkService.GetFictitiousShellElements().Join(
                    selectedGuids,
                    element => element.Element.Guid,
                    guid => guid,
                    (elementDefinition, _) => elementDefinition
                ).ToList();


                int iteration = 0;
                // The total covers both lists. For example, 3 slabs and 2 fictitious shells give
                // 5, and the progress text shows 0 / 5 up to 4 / 5.
                int totalIterations = slabElements.Count() + fictitiousElements.Count();

                foreach (var element in slabElements)
                {
                    // The length before appending and the length added are recorded so that the
                    // per-element text can be deleted after the shell is added.
                    var lastIndex = _dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length;
                    _dialogProgressBoxViewModel.MessageStringBuilder.Append($"{iteration} / {totalIterations} - {_printingLanguage.CurrentElement} {element.Element.Name}");
                    var appendedLength = _dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length - lastIndex;
                    _dialogProgressBoxViewModel.TimeEstimation.StartIteration("ShellEdgeConnections");

                    // Slabs are coloured by the material type of their mark's material, while
                    // fictitious shells below get no colour.
                    var color = PdfMaterial.Color(_unitOfWork.MaterialRepository.Get(element.Mark.Material).MaterialType);

                    _printShellEdgeConnections.AddShell(element, color);
                    iteration++;
                    _dialogProgressBoxViewModel.MessageStringBuilder.Delete(lastIndex - 3, appendedLength);
                }

                foreach (var element in fictitiousElements)
                {
                    var lastIndex = _dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length;
                    _dialogProgressBoxViewModel.MessageStringBuilder.Append($"{iteration} / {totalIterations} - {_printingLanguage.CurrentElement} {element.Element.Name}");
                    var appendedLength = _dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length - lastIndex;
                    _dialogProgressBoxViewModel.TimeEstimation.StartIteration("ShellEdgeConnections");

                    _printShellEdgeConnections.AddShell(element, FluentPDF.Enum.Color.None);
                    iteration++;
                    _dialogProgressBoxViewModel.MessageStringBuilder.Delete(lastIndex - 3, appendedLength);
                }

                // This point is reached only when every shell was added without an exception, so
                // the count appended next equals totalIterations.
                _pdfBuilder.Close();
                _dialogProgressBoxViewModel.MessageStringBuilder.Append(iteration.ToString());
                _dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("ShellEdgeConnections");
                _dialogProgressBoxViewModel.CancelText = _defaultLanguage.Ok.ToUpperInvariant();
            }
            catch (Exception exception)
            {
                // The error is shown in the dialog and the user can close it.
                _dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(exception.Message);
                _dialogProgressBoxViewModel.CancelText = _defaultLanguage.Ok.ToUpperInvariant();
            }
        }

        /// <summary>
        /// Creates the progress dialog view model and shows it on its own UI thread. It then sets
        /// up a time estimate under the given identifier, with one iteration per element. The edge
        /// connection worker uses the same identifier for StartIteration and FinishTimeEstimation.
        /// </summary>
        private void Dialog(IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> elements, string timeEstimateIdentifier)
        {
            _dialogProgressBoxViewModel = new DialogProgressBoxViewModel
            {
                Title = _printingLanguage.Printing,
                CancelText = _defaultLanguage.Cancel,
                DialogWindowName = "PrintFile"
            };

            IoC.Get<IUIManager>().ShowProgressDialogOwnThread(_dialogProgressBoxViewModel);

            _dialogProgressBoxViewModel.TimeEstimation
                .AddNewTimeEstimates(timeEstimateIdentifier)
                .SetObjectSize(_unitOfWork.Size)
                .SetIterations(elements.Count())
                .AddNoDefaultMessage();
        }

        public void PrintShellDesignReport(IEnumerable<Guid> elementGuids)
        {
            // Slabs and panels are merged into one list, which both sizes the progress estimate
            // and is the selection printed.
            var elements = _elementJoinedMarkService.GetSlabElements(elementGuids).ToList();
            var panelElements = _elementJoinedMarkService.GetPanelElements(elementGuids).ToList();
            elements.AddRange(panelElements);

            Dialog(elements, "OnlyShells");
            // The list is built with ToList before the thread starts, so the worker prints this
            // fixed selection.
            var thread = new Thread(() => PrintShellDesignReports(elements));
            thread.Start();
        }

        /// <summary>
        /// Unlike the edge connection worker, this one writes no per-element progress and keeps the
        /// view model created by Dialog. On success it closes the PDF without changing the dialog
        /// text or its button.
        /// </summary>
        private void PrintShellDesignReports(IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> elements)
        {
            try
            {
                if (_pdfBuilder.Get.IsClosed())
                {
                    _pdfBuilder.Path(_filePath);
                }

                _companyInformation.AddToDocument();
                _pdfIcons.AddIconAsImagesToPdf();
                _printShellDesignReport.PrintSelection(elements);
                _pdfBuilder.Close();
            }
            catch (Exception exception)
            {
                // The error is shown in the dialog and the user can close it.
                _dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(exception.Message);
                _dialogProgressBoxViewModel.CancelText = _defaultLanguage.Ok.ToUpperInvariant();
            }
        }

        /// <summary>
        /// Prints each plane as a separate print run. For each plane, every element is unmarked,
        /// and then the shells and bars the building selector finds in that plane are marked as
        /// printed. The element flags and the changed settings are restored after the last plane.
        /// </summary>
        public void PrintPlanesOneByOne(IEnumerable<Common.Geometry.Plane> planes)
        {
            var previousIsPrinted = new List<bool>();

            // A deep copy is kept so that the setting changes below leave the saved values for
            // restoring untouched.
            IPrintSettings previousSettings = _unitOfWork.PrintSettingsRepository.GetAllPrintSettings().DeepCopy();

            // Floor plan and surface load plan output is turned off, and elevations and maximum
            // elevations are turned on, for all the runs below.
            _unitOfWork.PrintSettingsRepository.SetPrintFloorPlan(false);
            _unitOfWork.PrintSettingsRepository.SetPrintSurfaceLoadPlanLoadCases(false);
            _unitOfWork.PrintSettingsRepository.SetPrintSurfaceLoadPlanLoadCombinations(false);
            _unitOfWork.PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(false);
            _unitOfWork.PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(false);
            _unitOfWork.PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(false);
            _unitOfWork.PrintSettingsRepository.SetPrintElevations(true);
            _unitOfWork.PrintSettingsRepository.SetPrintMaximumElevations(true);

            // Flags are saved by position in repository order. The restore below depends on GetAll
            // returning the same elements in the same order.
            foreach (var x in _unitOfWork.ElementRepository.GetAll())
            {
                previousIsPrinted.Add(x.IsElementPrinted);
                x.IsElementPrinted = false;
            }
            foreach (var plane in planes)
            {
                // Every element is unmarked again before each plane, so elements marked for an
                // earlier plane are not printed with this one.
                foreach (var x in _unitOfWork.ElementRepository.GetAll())
                {
                    x.IsElementPrinted = false;
                }

                // The selector is cleared and limited to this plane's location before shells and
                // bars are selected from it.
                _buildingSelector.Clear().Location.Set.Plane(plane).SetLocation(true);

                var elements = new List<Domain.Models.Dimension.ElementDefinition.IElement>();
                elements.AddRange(_buildingSelector.Shells().SelectAll().Select(x => x.Element));
                elements.AddRange(_buildingSelector.Bars().SelectAll().Select(x => x.Element));

                foreach (var element in elements)
                {
                    element.IsElementPrinted = true;
                }

                // Prints once per plane, using the flags and settings set above.
                IoC.Get<IPrinter>().PrintFile();
            }
            // Entry i of previousIsPrinted holds the flag of the i-th element from the first
            // GetAll call.
            var index = 0;
            foreach (var x in _unitOfWork.ElementRepository.GetAll())
            {
                x.IsElementPrinted = previousIsPrinted[index];
                index++;
            }

            _unitOfWork.PrintSettingsRepository.SetPrintFloorPlan(previousSettings.PrintFloorPlan);
            _unitOfWork.PrintSettingsRepository.SetPrintSurfaceLoadPlanLoadCases(previousSettings.PrintSurfaceLoadPlansLoadCases);
            _unitOfWork.PrintSettingsRepository.SetPrintSurfaceLoadPlanLoadCombinations(previousSettings.PrintSurfaceLoadPlansLoadCombinations);
            _unitOfWork.PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(previousSettings.PrintFloorPlanLoadCombinationPerPage);
            _unitOfWork.PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(previousSettings.PrintFloorPlanAllLoadCombinationsInOne);
            _unitOfWork.PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(previousSettings.PrintFloorPlanMaximumLoadCombinationType);
            _unitOfWork.PrintSettingsRepository.SetPrintElevations(previousSettings.PrintElevations);
            _unitOfWork.PrintSettingsRepository.SetPrintMaximumElevations(previousSettings.PrintMaximumElevations);
            // PrintSingleShells is also set from the saved copy.
            _unitOfWork.PrintSettingsRepository.SetPrintSingleShells(previousSettings.PrintSingleShells);
        }
    }
}
