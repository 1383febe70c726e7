/*
 * Draws a storey plan in the all-load-combinations-on-one-page mode. It passes the
 * AllLoadCombinationOnPage result type to three drawers in a fixed order: rebar anchorage forces
 * first, then normal reactions, then beam forces for all load combinations.
 */
using WelveTia.Print.Drawing.Storey.Loads.Maximum;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.PrintTypes
{
    public class PdfCanvasStoreyPlaneAllLoadCombinationsOnePage
    {
        /// <summary>
        /// The only input these drawers receive from this class; the one-per-page class passes
        /// OneLoadCombinationOnPage.
        /// </summary>
        private const StoreyFloorPlanEnum ResultType = StoreyFloorPlanEnum.AllLoadCombinationOnPage;
        private readonly PdfStoreyCanvasMaximumRebarAnchorageForces
            pdfStoreyCanvasMaximumRebarAnchorageForces;

        private readonly PdfStoreyNormalReactions pdfStoreyNormalReactions;
        private readonly PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults;

        public PdfCanvasStoreyPlaneAllLoadCombinationsOnePage(PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces,
            PdfStoreyNormalReactions pdfStoreyNormalReactions, PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults)
        {
            this.pdfStoreyCanvasMaximumRebarAnchorageForces = pdfStoreyCanvasMaximumRebarAnchorageForces;
            this.pdfStoreyNormalReactions = pdfStoreyNormalReactions;
            this.pdfStoreyCanvasMaximumBarResults = pdfStoreyCanvasMaximumBarResults;
        }

        public void Draw()
        {
            // Anchorages come before reactions here, the reverse of the one-per-page class.
            pdfStoreyCanvasMaximumRebarAnchorageForces.CreateRebarAnchoragesAllLoadCombinations(ResultType);
            pdfStoreyNormalReactions.Create(ResultType);
            pdfStoreyCanvasMaximumBarResults.CreateBeamForcesAllLoadCombinations(ResultType);
        }
    }
}
