/*
 * Places the PDF objects behind actions: a named destination covering a box, and a link annotation
 * that carries a PdfAction. CreateDestination adds an empty fixed-position paragraph of at least 6
 * by 6 carrying the destination name to the document. CreateActionLink builds a borderless link
 * with inverted highlighting on a rectangle grown to a minimum size, optionally bound to a layer.
 * The link is added to the given page, or to ToolTips.Page by default.
 */
using System;
using FluentPDF.Common;
using FluentPDF.File;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Annot;
using iText.Kernel.Pdf.Layer;
using iText.Layout.Element;
using Paragraph = iText.Layout.Element.Paragraph;
using Rectangle = iText.Kernel.Geom.Rectangle;

namespace FluentPDF.Action
{
    internal static class ActionCreator
    {
        internal static void CreateDestination(IPdfBuilder pdfBuilder, IBoundingBox box, string referenceForThis)
        {
            // Each dimension is raised to at least 6, so a zero-size box still yields a 6 by 6
            // target area at its lower-left corner.
            var size = new BoundingBox2D(box).Size;
            var destination = new Paragraph()
                .SetFixedPosition((float) box.LeftLowerCorner().GetX(), (float) box.LeftLowerCorner().GetY(),
                    (float) Math.Max(size.GetX(), 6)).SetHeight((float) Math.Max(size.GetY(), 6))
                .SetDestination(referenceForThis).SetPadding(0).SetMargin(0);
            pdfBuilder.Document.Add(destination);
        }

        internal static void CreateActionLink(PdfAction action, IBoundingBox box, IPdfOCG layer, double minimumSize = 6)
        {
            CreateActionLink(ToolTip.ToolTips.Page, action, box, layer, minimumSize);
        }

        internal static void CreateActionLink(PdfPage page, PdfAction action, IBoundingBox box, IPdfOCG layer, double minimumSize = 6)
        {
            // A border array of zero width keeps the link invisible, while the invert highlight
            // still gives click feedback.
            var annotation = new PdfLinkAnnotation(CreateActionRectangle(box, minimumSize))
                .SetHighlightMode(PdfAnnotation.HIGHLIGHT_INVERT).SetAction(action)
                .SetBorder(new PdfArray(new [] {0}));
            if (layer != null)
            {
                annotation.SetLayer(layer);
            }
            page.AddAnnotation(annotation);
        }

        /// <summary>
        /// A dimension under minimumSize is raised to it, and half the shortfall is passed to
        /// Subtract on the corner so the growth spreads on both sides. For example, width 2 with
        /// minimum 6 gives width 6 and a shift of 2.
        /// </summary>
        private static Rectangle CreateActionRectangle(IBoundingBox box, double minimumSize)
        {
            var leftLowerCorner = box.LeftLowerCorner();
            var size = new BoundingBox2D(box).Size;
            if (size.GetX() < minimumSize)
            {
                var difference = minimumSize - size.GetX();
                leftLowerCorner.Subtract(new PdfPoint(difference / 2, 0));
                size = new PdfPoint(minimumSize, size.GetY());
            }
            if (size.GetY() < minimumSize)
            {
                var difference = minimumSize - size.GetY();
                leftLowerCorner.Subtract(new PdfPoint(0, difference / 2));
                size = new PdfPoint(size.GetX(), minimumSize);
            }
            return new Rectangle((float) leftLowerCorner.GetX(),
                (float) leftLowerCorner.GetY(), (float) size.GetX(),
                (float) size.GetY());
        }
    }
}
