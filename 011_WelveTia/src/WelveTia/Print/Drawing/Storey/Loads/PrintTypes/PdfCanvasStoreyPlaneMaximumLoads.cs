/*
 * Draws the maximum-load storey plan by calling three drawers in order: rebar anchorages, shell
 * edge line forces, then beam forces. None of them takes a result type, unlike the per-page
 * classes.
 */
using WelveTia.Print.Drawing.Storey.Loads.Maximum;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.PrintTypes
{
    public class PdfCanvasStoreyPlaneMaximumLoads
    {
        private readonly PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces;
        private readonly PdfStoreyCanvasMaximumLineResults pdfStoreyCanvasMaximumLineResults;
        private readonly PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults;

        public PdfCanvasStoreyPlaneMaximumLoads(
            PdfStoreyCanvasMaximumRebarAnchorageForces pdfStoreyCanvasMaximumRebarAnchorageForces,
            PdfStoreyCanvasMaximumLineResults pdfStoreyCanvasMaximumLineResults,
            PdfStoreyCanvasMaximumBarResults pdfStoreyCanvasMaximumBarResults)
        {
            this.pdfStoreyCanvasMaximumRebarAnchorageForces = pdfStoreyCanvasMaximumRebarAnchorageForces;
            this.pdfStoreyCanvasMaximumLineResults = pdfStoreyCanvasMaximumLineResults;
            this.pdfStoreyCanvasMaximumBarResults = pdfStoreyCanvasMaximumBarResults;
        }

        public void Draw()
        {
            pdfStoreyCanvasMaximumRebarAnchorageForces.CreateRebarAnchorages();
            // DrawMaximumForces loops over every printable load combination type itself, so this
            // single call covers all types for the shell line labels.
            pdfStoreyCanvasMaximumLineResults.DrawMaximumForces();
            pdfStoreyCanvasMaximumBarResults.CreateBeamForces();
        }
    }
}
