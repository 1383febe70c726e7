/*
 * For each load combination to print, in the type order the load combination service returns, it
 * advances the print time estimate, adds a progress line, selects the combination on the shared
 * building selector and then draws loads and reactions. The selector's load combination is state
 * shared with the two drawing steps; it is set before them in each pass and stays set to the last
 * combination after the loop. When no combinations are returned, nothing is drawn and no progress
 * line is added.
 */
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using WelveTia.Print.Dialog;
using WelveTia.Print.LoadInformation;
using Common.InversionOfControl.Base;
using Domain.Language;
using PREFAB.Print.StoreyReactionInformation;

namespace WelveTia.Print.Drawing
{
    public class PdfStoreyPlane
    {
        private readonly IBuildingSelector buildingSelector;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly PdfStoreyPlaneLoads pdfStoreyPlaneLoads;
        private readonly PdfStoreyPlaneReactions pdfStoreyPlaneReactions;
        /// <summary>
        /// Supplies the localized "Printing" prefix for each progress line.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public PdfStoreyPlane(IBuildingSelector buildingSelector, 
            ILoadCombinationService loadCombinationService, 
            IPrintTimeEstimation printTimeEstimation,
            PdfStoreyPlaneLoads pdfStoreyPlaneLoads,
            PdfStoreyPlaneReactions pdfStoreyPlaneReactions)
        {
            this.buildingSelector = buildingSelector;
            this.loadCombinationService = loadCombinationService;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfStoreyPlaneLoads = pdfStoreyPlaneLoads;
            this.pdfStoreyPlaneReactions = pdfStoreyPlaneReactions;
        }

        public void Create()
        {
            foreach (var loadCombination in loadCombinationService.GetAllToPrintOrderByType())
            {
                // Called once per combination, so the estimate counts one iteration for each load
                // combination printed.
                printTimeEstimation.ElevationLoadCombinations().StartIteration();
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(printingLanguage.Printing + " " + loadCombination.Name);
                // Set by Guid before either Create call; swapping the order would draw with the
                // previous pass's combination.
                buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);
                pdfStoreyPlaneLoads.Create(); // Load combination must be the first element to print 
                pdfStoreyPlaneReactions.Create();
            }
        }

    }
}
