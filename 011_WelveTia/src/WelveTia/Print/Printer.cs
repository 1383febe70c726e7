/*
 * Builds a PDF report of the model in a temporary file, either on the caller's thread or on a
 * background thread that is registered with the progress view model. Print calls its collaborators
 * in a fixed sequence: front page, watermark, table of contents, specification, load combination
 * info, cross sections and floor plans. Only when calculated load combinations exist does it go on
 * to the elevations chapter, edge connections, 3D views, per-plane pages, single shells, bar
 * charts and the equilibrium check. The shared building selector is cleared and set to one plane
 * before each per-plane query, so its results hold only for the plane last set. Progress text and
 * time estimations are reported through printTimeEstimation and its view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Extensions;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.InversionOfControl.Base;
using Common.Language.Architecture;
using Common.Language.Default;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Language.Printing;
using Domain.Print;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using PaperSize = FluentPDF.Enum.PaperSize;
using FluentPDF.File;
using PREFAB.Print.EdgeConnections;
using PREFAB.Print.Tables.Bars;
using PREFAB.Print.Tables.EdgeConnections;
using PREFAB.Print.Tables.Equilibrium.FullStructure;
using PREFAB.Services.GridLine;
using WelveTia.Print.Dialog;
using WelveTia.Print.Drawing;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.Drawing.Shell;
using WelveTia.Print.FrontPage;
using WelveTia.Print.LoadCombinationInformation;
using WelveTia.Print.Specification;
using WelveTia.Print.StoreyFloorPlan;
using WelveTia.Print.TableOfContent;
using PribeDex.Eyeshot.ImageBuilder;

namespace WelveTia.Print {
    /// <summary>
    /// The order of calls in Print sets the order of the content added to the document held by
    /// pdfBuilder, so moving a call moves its pages.
    /// </summary>
    public class Printer : IPrinter {
        /// <summary>
        /// The language objects are created here rather than injected, and they supply the
        /// localized headings and messages.
        /// </summary>
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IStruXMLExport struXMLExport;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly IFileLocations fileLocations;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly PdfSections pdfSections;
        private readonly PdfEdgeConnectionsTable pdfEdgeConnectionsTable;
        private readonly PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent;
        private readonly TableOfContent.TableOfContent tableOfContent;
        private readonly FileSpecification fileSpecification;
        private readonly CompanyInformation companyInformation;
        private readonly IElementService elementService;
        private readonly PdfPlanes createPlanes;
        private readonly PdfLoadCombinationInformation pdfLoadCombinationInformation;
        private readonly PdfStructureEquilibrium pdfStructureEquilibrium;
        private readonly PrintFloorPlans printFloorPlans;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfBarResultCharts barResultCharts;
        private readonly StudentLicenseWatermark studentLicenseWatermark;
        private readonly IBuildingSelector buildingSelector;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly EdgeConnectionColorService edgeConnectionColorService;
        private readonly EdgeConnectionService edgeConnectionService;


        /// <summary>
        /// Only stores the dependencies; no document work happens until Print runs.
        /// </summary>
        public Printer(IPdfBuilder pdfBuilder, IStruXMLExport struXMLExport, IPrintTimeEstimation printTimeEstimation, IFileLocations fileLocations, ILoadCombinationService loadCombinationService, PdfSections pdfSections, PdfEdgeConnectionsTable pdfEdgeConnectionsTable, PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent, TableOfContent.TableOfContent tableOfContent, FileSpecification fileSpecification, CompanyInformation companyInformation, IElementService elementService, PdfPlanes createPlanes, PdfLoadCombinationInformation pdfLoadCombinationInformation, PdfStructureEquilibrium pdfStructureEquilibrium, PrintFloorPlans printFloorPlans, IUnitOfWork unitOfWork, PdfBarResultCharts barResultCharts, StudentLicenseWatermark studentLicenseWatermark, IBuildingSelector buildingSelector, IElementJoinedMarkService elementJoinedMarkService, EdgeConnectionColorService edgeConnectionColorService, EdgeConnectionService edgeConnectionService) {
            this.pdfBuilder = pdfBuilder;
            this.struXMLExport = struXMLExport;
            this.printTimeEstimation = printTimeEstimation;
            this.fileLocations = fileLocations;
            this.loadCombinationService = loadCombinationService;
            this.pdfSections = pdfSections;
            this.pdfEdgeConnectionsTable = pdfEdgeConnectionsTable;
            this.pdfEdgeConnectionsTableOfContent = pdfEdgeConnectionsTableOfContent;
            this.tableOfContent = tableOfContent;
            this.fileSpecification = fileSpecification;
            this.companyInformation = companyInformation;
            this.elementService = elementService;
            this.createPlanes = createPlanes;
            this.pdfLoadCombinationInformation = pdfLoadCombinationInformation;
            this.pdfStructureEquilibrium = pdfStructureEquilibrium;
            this.printFloorPlans = printFloorPlans;
            this.unitOfWork = unitOfWork;
            this.barResultCharts = barResultCharts;
            this.studentLicenseWatermark = studentLicenseWatermark;
            this.buildingSelector = buildingSelector;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.edgeConnectionColorService = edgeConnectionColorService;
            this.edgeConnectionService = edgeConnectionService;
        }

        /// <summary>
        /// Despite the name, Print runs on a new thread. The estimation is initialized before the
        /// thread exists so progress is ready when printing starts.
        /// </summary>
        public void CurrentThreadPrintFile() {
            this.printTimeEstimation.Initialize();

            Thread printThread = new Thread(
                () => {
                    // A background thread does not keep the process alive if the application
                    // closes while printing.
                    Thread.CurrentThread.IsBackground = true;
                    this.Print();
                });

            // The thread is registered before Start, so the view model can end it even while Print
            // is still running.
            this.printTimeEstimation.GetViewModel().AddThreadToKillOnFinish(printThread);
            printThread.Start();
        }

        /// <summary>
        /// Runs Print synchronously on the caller's thread and skips
        /// printTimeEstimation.Initialize, so the estimation must already be set up.
        /// </summary>
        public void PrintFile() {
            Print();
        }


        /// <summary>
        /// Returns false when pdfBuilder.Get is null, and otherwise true until the builder reports
        /// it closed; for example, it returns false after Print reaches Close.
        /// </summary>
        public bool IsPrinting() {
            if (pdfBuilder.Get == null) {
                return false;
            }

            return !pdfBuilder.Get.IsClosed();
        }


        /// <summary>
        /// Any exception other than a missing license stops the remaining steps, and the document
        /// is dropped so a half-written PDF is not finished. The final two statements run after
        /// both success and caught exceptions.
        /// </summary>
        public void Print() {
            try {
                // Make sure we use caching with the dll export
                // Be also sure all shell elements are properly set with correct data in the joined mark object
                struXMLExport.DispersedShellElement();

                // open pdf document
                if (pdfBuilder
                        .Path($@"{fileLocations.TempDirectory}\{Guid.NewGuid()}.pdf") ==
                    null) {
                    // Each print gets a new GUID file name in the temp directory. A null from Path
                    // ends the method inside the try, so the estimations are not finished and the
                    // cancel text keeps its value.
                    return;
                }


                //Front page
                this.companyInformation.AddToDocument();

                //Water marked project graphics with a student license
                this.studentLicenseWatermark.AddToDocument();
                //Selecting the planes to print

                GridLineService gridLineService = new GridLineService(unitOfWork, elementService);
                // Only vertical planes are gathered, and their order here sets the order of the
                // table of contents and the plane pages.
                List<Plane> planesUnsortedAndUnrefactored = this.elementService.GetUniqueVerticalPlanes().ToList();
                // Planes that have a grid line keep the order they came in, and the planes without
                // one are appended after them, sorted by GetGridLineName. For example, [P1 no grid
                // "2", P2 grid, P3 no grid "1"] becomes [P2, P3, P1].
                var planesSorted = planesUnsortedAndUnrefactored.Where(x => this.unitOfWork.GridLineRepository.GetGridLineFromPlane(x) != null)
                    .ToList();
                planesSorted.AddRange(planesUnsortedAndUnrefactored.Where(x => this.unitOfWork.GridLineRepository.GetGridLineFromPlane(x) == null).OrderBy(x => gridLineService.GetGridLineName(x)));

                //Filter out planes with nothing to print
                planesSorted = PlanesToPrint(planesSorted);

                //Table of contents
                this.tableOfContent.Build(planesSorted);

                //Specification    
                this.fileSpecification.AddToDocument();

                // Adds the load combination information after the specification and before the
                // cross-section images.
                this.pdfLoadCombinationInformation.Create();

                this.pdfSections.AddCrossSectionsAsImagesToPdf();

                //Print storeys
                this.AddStoreys();

                // Everything in this block depends on calculated load combinations. Without them
                // the document ends after the floor plans.
                if (this.loadCombinationService.AnyCalculatedToPrint()) {
                    // The elevations chapter is added only when some plane survived filtering and
                    // either the elevations setting or the maximum elevations setting is on.
                    if (planesSorted.Any()) {
                        if (this.unitOfWork.PrintSettingsRepository.GetPrintElevations() ||
                            this.unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations()) {
                            // Starts a new A4 portrait page with a chapter heading tagged
                            // "ElevationsChapter". The edge connections, 3D views and plane pages
                            // below are added after it.
                            this.pdfBuilder
                                .Add.Page().NewPage(PaperSize.A4)
                                .IsPortrait()
                                .Add.Section(SectionType.Chapter)
                                .Append(this.architectureLanguage.Elevations.UppercaseFirst())
                                .ReferenceForThis("ElevationsChapter")
                                .AddToDocumentHere();


                            // The edge connections section is added under the elevations chapter,
                            // so it appears only when that chapter is printed.
                            this.AddEdgeConnectionsPage();

                            //3D views of the model
                            this.Generate3DViews(planesSorted);

                            //Gets all planes except the horizontal planes
                            foreach (Plane plane in planesSorted) {
                                // Skips planes whose normal is parallel to the Z axis. Horizontal
                                // planes are not passed to createPlanes.
                                if (plane.NormalVector3D.IsParallel(new Point3D(0, 0, 1)) == false) {
                                    this.createPlanes.Create(plane);
                                }
                            }
                        }
                    }

                    //Prints a page for each shell
                    if (this.unitOfWork.PrintSettingsRepository.GetPrintSingleShells()) {
                        // PrintShellDesignReport is resolved from the container at this point, and
                        // it receives only the shells flagged IsElementPrinted.
                        IoC.Get<PrintShellDesignReport>().PrintSelection(this.elementJoinedMarkService.GetFEMShellElements().Where(x => x.Element.IsElementPrinted));
                    }


                    // The summary and load-combination estimations are finished even when no
                    // elevations were printed, so the progress view can complete. The maximum
                    // estimation is finished only when its setting is on.
                    this.printTimeEstimation
                        .ElevationSummary()
                        .Finish();
                    if (this.unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations()) {
                        this.printTimeEstimation
                            .ElevationMaximum()
                            .Finish();
                    }

                    this.printTimeEstimation
                        .ElevationLoadCombinations()
                        .Finish();
                    // Bar graphs are added whenever calculated load combinations exist, whatever
                    // the elevation settings are.
                    this.barResultCharts.CreateBarGraphs();

                    // The equilibrium check is skipped for the method based on the analysis program, which has
                    // no plastic equilibrium, even when the setting asks for it.
                    if (this.unitOfWork.OtherProjectInformationRepository.GetMethodEnum() != MethodEnum.BasedOnFEMDesign && this.unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck()) {
                        this.pdfStructureEquilibrium.AddEquilibriumCheck();
                    }
                }

                // Close is reached only when no exception occurred. On either caught path the
                // builder is not closed here.
                pdfBuilder.Close();
            } catch (FluentPDF.LicenseNotFoundException licenseNotFoundException) {
                // A missing license is shown to the user in the progress messages. Unlike other
                // errors, the document reference is kept.
                this.printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(licenseNotFoundException.Message);
            } catch (Exception e) {
                //to prevent printing when the file is printed correctly because an issue occurred at the end of the document
                pdfBuilder.Document = null;
                // The full exception text, including the stack trace, goes to the log rather than
                // to the user.
                IoC.Logger.Error(e.ToString());
            }

            // Runs after success and after caught exceptions, marking every estimation done.
            this.printTimeEstimation.GetViewModel().TimeEstimation.FinishAllEstimations();
            // Changes the cancel button text to an uppercase OK, because the run is over.
            printTimeEstimation.GetViewModel().CancelText = defaultLanguage.Ok.ToUpperInvariant();
        }

        /// <summary>
        /// Keeps a plane when a printed shell lies on it, or when a printed bar lies on it and it
        /// exactly equals a grid-line plane. Kept planes are then replaced by a matching grid-line
        /// plane where one exists.
        /// </summary>
        private List<Plane> PlanesToPrint(List<Plane> planes) {
            // Grid-line planes are read once and reused for both the bar test and the replacement
            // step.
            List<Plane> gridLinesPlane = this.unitOfWork.GridLineRepository.GetAll().Select(x => x.GetPlane()).ToList();
            // PlaneComparer(4) makes planes that it treats as equal count once, so near-duplicate
            // planes from the input are added only once.
            HashSet<Plane> planesToPrint = new HashSet<Plane>(new PlaneComparer(4));

            foreach (Plane plane in planes) {
                // Resets the shared selector and points it at this plane; the following Shells()
                // and Bars() calls select from that location.
                this.buildingSelector
                    .Clear()
                    .Location
                    .Set
                    .Plane(plane)
                    .SetLocation();

                if (this.buildingSelector.Shells().SelectAll().Any(x => x.Element.IsElementPrinted)) {
                    planesToPrint.Add(plane);
                } else if (this.buildingSelector.Bars().SelectAll().Any(x => x.Element.IsElementPrinted) && gridLinesPlane.Any(x => x.Equals(plane))) {
                    planesToPrint.Add(plane);
                }
            }

            //Update planes to grid lines if grid line is on the plane with a larger equality strength
            List<Plane> planesReturned = new List<Plane>();
            foreach (Plane printPlane in planesToPrint) {
                // Uses the tolerance overload Equals(plane, 4), and the first matching grid-line
                // plane wins, so the returned plane may differ slightly from the one that was
                // filtered.
                var gridLinePlane = gridLinesPlane.FirstOrDefault(x => x.Equals(printPlane, 4));
                if (gridLinePlane != null) {
                    planesReturned.Add(gridLinePlane);
                } else {
                    planesReturned.Add(printPlane);
                }
            }

            return planesReturned.ToList();
        }

        /// <summary>
        /// For each plane, renders a 3D image, colored by utilization, in which elements not on
        /// that plane are faded to 0.2 opacity. It shows an i/count progress line while working.
        /// </summary>
        private void Generate3DViews(List<Plane> planes) {
            ImageCreator imageCreator = new ImageCreator();
            this.printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine();
            // All element GUIDs are read once, and each plane's faded set is this list minus the
            // elements visible on that plane.
            List<Guid> allElementsGuids = this.unitOfWork.ElementRepository.GetAll().Select(x => x.Guid).ToList();
            int i = 1;
            foreach (Plane plane in planes) {
                // Starts one iteration of the 3D-view estimation per plane; the whole step is
                // finished after the loop.
                this.printTimeEstimation.Views3D().StartIteration();

                this.printTimeEstimation
                    .GetViewModel()
                    .MessageStringBuilder.Append(
                        $"{this.printingLanguage.Generates3DViews} {i}/{planes.Count}");

                this.buildingSelector
                    .Clear()
                    .Location
                    .Set
                    .Plane(plane)
                    .SetLocation();

                //Transparent non visible objects on plane
                var visibleGuids = new HashSet<Guid>(this.buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));
                //Add bar markJoints because visible shell doesn't encapsulate the whole marks
                foreach (Guid visibleBarGuid in this.buildingSelector.Bars().GetAllBarsOnPlane().Select(x => x.Element.Guid)) {
                    visibleGuids.Add(visibleBarGuid);
                }

                // Every element that is neither a shell mark nor a bar on the plane is passed as
                // faded.
                List<Guid> notVisibleGuids =
                    allElementsGuids.Where(guid =>
                        visibleGuids.Contains(guid) == false).ToList();

                // The PNG is named after the plane GUID from the selector, so the same plane
                // always maps to the same file name.
                string fileName = $"{this.buildingSelector.Location.Get.Plane().ToGuid()}.png";
                //Save rendered 3D image to a file
                imageCreator
                    .New3DImage()
                    .Width(1)
                    .Height(2)
                    .FileName(fileName)
                    .ColorBasedOnUtilization()
                    .FadedElements(notVisibleGuids)
                    .OpacityFadedElements(0.2)
                    .Build();

                // Removes the counter text written for this plane, so the next plane's counter
                // does not pile up in the message area.
                this.printTimeEstimation
                    .GetViewModel()
                    .MessageStringBuilder
                    .RemoveLastLine()
                    .RemoveLastLine()
                    .AppendLine();

                i++;
            }

            // After the loop, the progress message shows the label without a counter.
            this.printTimeEstimation.GetViewModel().MessageStringBuilder.Append($"{this.printingLanguage.Generates3DViews}");
            this.printTimeEstimation
                .Views3D()
                .Finish();
        }


        /// <summary>
        /// Floor plans are added before the load-combination check, so they print even when no
        /// calculated combinations exist.
        /// </summary>
        private void AddStoreys() {
            //Floor plans
            this.printFloorPlans.AddFloorPlansSetToPrint();
        }


        /// <summary>
        /// Adds an "Edge connections" section with a table of contents of the sorted edges, then a
        /// "Detailed settings" subsection with one table per edge in the same order.
        /// </summary>
        private void AddEdgeConnectionsPage() {
            this.pdfBuilder
                .Add.Page().NewPage(PaperSize.A4)
                .IsPortrait()
                .Add.Section(SectionType.Section)
                .Append(this.defaultLanguage.EdgeConnections.UppercaseFirst())
                .ReferenceForThis("EdgeConnectionsTableOfContentSection")
                .AddToDocumentHere();

            var sortedEdges = this.edgeConnectionService.GetSortedEdgeConnections();
            // Colors must be assigned per connection type before the table of contents and the
            // per-edge tables read them.
            this.edgeConnectionColorService.AssignColorToEdgeConnectionType(sortedEdges);
            this.pdfEdgeConnectionsTableOfContent.AddToDocumentHere(sortedEdges);

            //Start info subsection here
            this.pdfBuilder
                .Add.Page().NewPage(PaperSize.A4)
                .IsPortrait()
                .Add.Section(SectionType.SubSection)
                .Append(this.printingLanguage.DetailedSettings.UppercaseFirst())
                .ReferenceForThis("EdgeConnectionsInfoSubSection")
                .AddToDocumentHere();

            foreach (var tableElement in sortedEdges) {
                // Each table element's color is looked up by its edge connection GUID just before
                // its table is written.
                tableElement.Color = this.edgeConnectionColorService.GetColor(tableElement.EdgeConnection.Guid);
                this.pdfEdgeConnectionsTable.AddToDocumentHere(tableElement);
            }
        }
    }
}
