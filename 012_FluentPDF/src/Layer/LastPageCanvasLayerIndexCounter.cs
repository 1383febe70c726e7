/*
 * Hands out running layer indexes for the last page, restarting at zero whenever the page count
 * differs from the previous call's.
 */
using iText.Kernel.Pdf;

namespace FluentPDF.Layer
{
    internal sealed class LastPageCanvasLayerIndexCounter
    {
        private readonly PdfDocument pdfDocument;
        private int layerIndexCounter;
        private int pageNumber;

        public LastPageCanvasLayerIndexCounter(PdfDocument pdfDocument) => this.pdfDocument = pdfDocument;

        public int GetLayerIndex()
        {
            var newPageNumber = pdfDocument.GetNumberOfPages();

            // Three calls at 3 pages give 0, 1, 2; the next call at 4 pages gives 0 again.
            var layerIndex = pageNumber == newPageNumber ? layerIndexCounter : -1;

            pageNumber = newPageNumber;
            layerIndexCounter = layerIndex;

            layerIndexCounter++;

            return layerIndexCounter;
        }
    }
}
