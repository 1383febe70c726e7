/*
 * Prints the pages for one plane. It points the shared building selector at the plane and skips
 * the plane when no shell or bar there is flagged for printing. Otherwise it writes the plane's
 * grid line name into the print progress message and runs the summary, the maximum-forces page and
 * the storey drawings that the print settings switch on. The location is set once at the top and
 * never reset, so every later step in Create runs with the selector still pointing at this plane.
 */
using PREFAB.Services.GridLine;
using WelveTia.Print.Dialog;
using WelveTia.Print.Summary;
using WelveTia.Print.Summary.Maximum;
using System.Diagnostics;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;

namespace WelveTia.Print.Drawing
{
    public class PdfPlanes
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly PdfSummary pdfSummary;
        private readonly PdfSummaryMaximumElementForcesPage pdfSummaryMaximumElementForcesPage;
        private readonly PdfStoreyPlane pdfStoreyPlane;
        private readonly GridLineService gridLineService;

        public PdfPlanes(IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector,
            IPrintTimeEstimation printTimeEstimation,
            PdfSummary pdfSummary,
            PdfSummaryMaximumElementForcesPage pdfSummaryMaximumElementForcesPage,
            PdfStoreyPlane pdfStoreyPlane,
            GridLineService gridLineService)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfSummary = pdfSummary;
            this.pdfSummaryMaximumElementForcesPage = pdfSummaryMaximumElementForcesPage;
            this.pdfStoreyPlane = pdfStoreyPlane;
            this.gridLineService = gridLineService;
        }

        public void Create(Plane plane)
        {
            // Resets the selector before narrowing it to the plane; the location set here stays in
            // effect for every step below.
            buildingSelector.Clear().Location.Set.Plane(plane).SetLocation();
            // The plane is skipped only when neither shells nor bars contain an element with
            // IsElementPrinted, so a single printed bar is enough to print the plane.
            if (!buildingSelector.Shells().SelectAll().Any(x => x.Element.IsElementPrinted) &&
                !buildingSelector.Bars().SelectAll().Any(x => x.Element.IsElementPrinted))
            {
                // There is nothing to print in this plane
                return;
            }

            // The name comes from the location just stored on the selector; the blank line before
            // it starts a new block for each plane in the progress message.
            var gridLineName = gridLineService.GetGridLineName(buildingSelector.Location.Get.Plane(), true);
            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine();
            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(gridLineName);
            // The summary is created once when either setting is on, so it comes before both the
            // maximum-forces page and the storey drawings and is not repeated when both are on.
            if (unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations() ||
                unitOfWork.PrintSettingsRepository.GetPrintElevations())
            {
                pdfSummary.Create();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
            {
                pdfSummaryMaximumElementForcesPage.Create();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintElevations())
            {
                CreateStoreys();
            }
        }

        /// <summary>
        /// Times the storey drawing and logs the elapsed milliseconds under "Elevation".
        /// </summary>
        private void CreateStoreys()
        {
            var watch = Stopwatch.StartNew();
            pdfStoreyPlane.Create();
            watch.Stop();
            IoC.Logger.Info($"Elevation {watch.ElapsedMilliseconds}");
        }
    }
}
