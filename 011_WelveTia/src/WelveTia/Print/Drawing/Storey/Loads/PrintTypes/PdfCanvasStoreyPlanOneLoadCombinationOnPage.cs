/*
 * Draws a storey plan in the one-load-combination-per-page mode. It passes the
 * OneLoadCombinationOnPage result type to three drawers in a fixed order: normal reactions first,
 * then rebar anchorage forces for all load combinations, then beam forces for all load
 * combinations.
 */
using WelveTia.Print.Drawing.Storey.Loads.Maximum;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.PrintTypes
{
    public class PdfCanvasStoreyPlanOneLoadCombinationOnPage
    {
        /// <summary>
        /// The only input these drawers receive from this class; the matching all-on-one-page class
        /// passes AllLoadCombinationOnPage instead.
        /// </summary>
        private const StoreyFloorPlanEnum ResultType = StoreyFloorPlanEnum.OneLoadCombinationOnPage;
        private readonly PdfStoreyCanvasMaximumRebarAnchorageForces
            pdfStoreyCanvasMaximumRebarAnchorageForces;

        private readonly PdfStoreyNormalReactions pdfStoreyNormalReactions;
        private readonly PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults;

        public PdfCanvasStoreyPlanOneLoadCombinationOnPage(PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces,
            PdfStoreyNormalReactions pdfStoreyNormalReactions, PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults)
        {
            this.pdfStoreyCanvasMaximumRebarAnchorageForces = pdfStoreyCanvasMaximumRebarAnchorageForces;
            this.pdfStoreyNormalReactions = pdfStoreyNormalReactions;
            this.pdfStoreyCanvasMaximumBarResults = pdfStoreyCanvasMaximumBarResults;
        }

        public void Draw()
        {
            // Reactions come before anchorages here, the reverse of the all-on-one-page class.
            pdfStoreyNormalReactions.Create(ResultType);
            pdfStoreyCanvasMaximumRebarAnchorageForces.CreateRebarAnchoragesAllLoadCombinations(ResultType);
            pdfStoreyCanvasMaximumBarResults.CreateBeamForcesAllLoadCombinations(ResultType);
        }
    }
}
