/*
 * Prints the reaction results of one shell element by running four injected canvas drawers in a
 * fixed sequence. Dimension results, rebar anchorage forces and intersecting bar results are drawn
 * for all load combinations, and then reactions for bars lying on the plane. The class keeps no
 * state beyond these drawers.
 */
using WelveTia.Print.Drawing.Object;

namespace WelveTia.Print.SingleElement.Shell.Loads
{
    public class AddElementReactions
    {
        private readonly PdfCanvasDimensionResults pdfCanvasDimensionResults;
        private readonly PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces;
        private readonly PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults;
        private readonly PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults;

        public AddElementReactions(PdfCanvasDimensionResults pdfCanvasDimensionResults,
            PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces,
            PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults, 
            PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults)
        {
            this.pdfCanvasDimensionResults = pdfCanvasDimensionResults;
            this.pdfCanvasRebarAnchorageForces = pdfCanvasRebarAnchorageForces;
            this.pdfCanvasIntersectingBarResults = pdfCanvasIntersectingBarResults;
            this.pdfCanvasBarOnPlaneResults = pdfCanvasBarOnPlaneResults;
        }

        public void Print()
        {
            // Each drawer works on its own and returns nothing, so this sequence only fixes the
            // order in which their output is produced.
            this.pdfCanvasDimensionResults.AllLoadCombinations();
            this.pdfCanvasRebarAnchorageForces.AllLoadCombinations();
            this.pdfCanvasIntersectingBarResults.AllLoadCombinations();
            this.pdfCanvasBarOnPlaneResults.CreateBarOnPlaneReactions();
        }
    }
}
