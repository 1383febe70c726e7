/*
 * Holds a close action together with its box, layer and minimum size, so the clickable link is
 * placed only later, when Create is called. At that point the box is copied into a new
 * BoundingBox2D.
 */
using FluentPDF.Common;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Layer;

namespace FluentPDF.Action.ToolTip
{
    internal sealed class CloseToolTipLayerAction
    {
        private readonly PdfAction closeAction;
        private readonly IBoundingBox box;
        private readonly IPdfOCG layer;
        private readonly double minimumSize;

        internal CloseToolTipLayerAction(PdfAction closeAction, IBoundingBox box, IPdfOCG layer, double minimumSize)
        {
            this.closeAction = closeAction;
            this.box = box;
            this.layer = layer;
            this.minimumSize = minimumSize;
        }

        internal void Create()
        {
            ActionCreator.CreateActionLink(closeAction, new BoundingBox2D(box), layer, minimumSize);
        }

    }
}
