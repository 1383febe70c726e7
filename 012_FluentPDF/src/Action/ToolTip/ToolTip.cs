/*
 * Draws a tooltip on a new hidden, unprinted layer of the current ToolTips page and returns a
 * Set-OCG-State action that toggles that layer. The tooltip is either plain text in a given font
 * or a column of layout block elements. Its lower-left corner sits at the top-right corner of the
 * trigger box and is shifted left or down when it would run off the page. When a layer name
 * resolves through the LayerService, the tooltip layer is tied to that layer, so it shows only
 * while that layer is on. CreateAction also leaves behind a CloseToolTipLayerAction, which the
 * caller fetches with GetCloseToolTipLayer and must Create to place the click area over the
 * tooltip.
 */
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Layer;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Properties;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Layer;

namespace FluentPDF.Action.ToolTip
{
    internal sealed class ToolTip
    {
        /// <summary>
        /// Set only by the first constructor, while toolTipString and font are set only by the
        /// second; which one is null decides the drawing path.
        /// </summary>
        private readonly IEnumerable<IBlockElement> tooltip;
        private readonly string toolTipString;
        private readonly PdfFont font;
        private readonly double minimumSize;
        private readonly LayerService layerService;
        private readonly string layerName;
        private readonly IBoundingBox box;
        /// <summary>
        /// page, pageSize and pdfDocument are filled by CreateAction from the ToolTips state and
        /// the document, and the drawing methods rely on them.
        /// </summary>
        private PdfPage page;
        private PdfDocument pdfDocument;
        /// <summary>
        /// Null until CreateAction has drawn a tooltip.
        /// </summary>
        private CloseToolTipLayerAction closeToolTipLayerAction;

        private PdfPoint pageSize;

        /// <summary>
        /// layerService and layerName default to null, which leaves the tooltip on its bare hidden
        /// layer.
        /// </summary>
        internal ToolTip(IEnumerable<IBlockElement> tooltip, IBoundingBox box, double minimumSize,
            LayerService layerService = null, string layerName = null)
        {
            this.tooltip = tooltip;
            this.box = box;
            this.minimumSize = minimumSize;
            this.layerService = layerService;
            this.layerName = layerName;
        }
        
        internal ToolTip(string toolTipString, PdfFont font, IBoundingBox box, double minimumSize,
            LayerService layerService = null, string layerName = null)
        {
            this.toolTipString = toolTipString;
            this.font = font;
            this.box = box;
            this.minimumSize = minimumSize;
            this.layerService = layerService;
            this.layerName = layerName;
        }

        internal PdfAction CreateAction(Document document)
        {
            // Nothing is drawn and null is returned when the string is null or empty and there are
            // no block elements.
            if (string.IsNullOrEmpty(toolTipString) &&  (tooltip == null || !tooltip.Any()))
            {
                return null;
            }
            pdfDocument = document.GetPdfDocument();
            page = ToolTips.Page;
            pageSize = ToolTips.PageSize;
            // A copy is passed so that moving the anchor leaves the caller's box unchanged.
            return CreateToolTipOnHiddenLayer(document, box.RightTopCorner().DeepCopy());
        }

        internal CloseToolTipLayerAction GetCloseToolTipLayer()
        {
            return closeToolTipLayerAction;
        }

        private PdfAction CreateToolTipOnHiddenLayer(Document document, PdfPoint topRight)
        {
            var layer = new PdfLayer("", pdfDocument);
            var pdfCanvas = ToolTips.GetPdfCanvas();
            // A membership around the new layer when layerName resolves; otherwise null, and the
            // bare layer is used.
            var testLayer = OpenLayer(layer);
            if (testLayer != null)
            {
                pdfCanvas.BeginLayer(testLayer);
            }
            else
            {
                pdfCanvas.BeginLayer(layer);            
            }
            pdfCanvas.SaveState();
            layer.SetView(false);
            layer.SetOnPanel(false);
            layer.SetPrint("ToolTips", false);
            PdfPoint size;
            // A null string means the block-element constructor was used.
            if (toolTipString == null)
            {
                size = AddTableToolTip(document, topRight, pdfCanvas);
            }
            else
            {
                size = AddStringToolTip(topRight, pdfCanvas);
            }
            pdfCanvas.RestoreState().EndLayer();
            var closeAction = PdfAction.CreateSetOcgState(new List<PdfActionOcgState>()
            {
                new PdfActionOcgState(PdfName.Toggle, new List<PdfDictionary>() { layer.GetPdfObject() })
            });
            // Box from the anchor to the anchor plus the tooltip size; the close link covers this
            // area.
            var boundingBox = new BoundingBox2D(topRight, topRight.DeepCopy().Add(size));
            closeToolTipLayerAction = testLayer != null ? new CloseToolTipLayerAction(closeAction, boundingBox, testLayer, minimumSize) : new CloseToolTipLayerAction(closeAction, boundingBox, layer, minimumSize);
            return closeAction;
        }

        private PdfPoint AddStringToolTip(PdfPoint topRight, PdfCanvas pdfCanvas)
        {
            float width = 0;
            // Environment.NewLine is listed first, so a Windows line break splits once; a bare \n
            // also splits.
            string[] separators = { System.Environment.NewLine, "\n" };
            var lines = toolTipString.Split(separators, System.StringSplitOptions.None);
            foreach (var line in lines)
            {
                width = System.Math.Max(width, font.GetWidth(line, 12));
            }

            // Adds 8 points of padding on each side; the text starts 8 points in from the left
            // edge.
            width +=  16;
            // 18 points per line plus 8, so three lines give 3 * 18 + 8 = 62.
            var height = lines.Length * 18 + 8;
            topRight = LeftBottomCornerTable(new Rectangle((float)pageSize.X, (float)pageSize.Y), new Rectangle(width, height), topRight);
            // The rectangle is drawn up and to the right from the adjusted anchor, which makes
            // that point the tooltip's lower-left corner.
            pdfCanvas.SetFillColor(Common.Conversion.Color(Enum.Color.ToolTipBackground))
                .SetStrokeColor(Common.Conversion.Color(Enum.Color.Black))
                .MoveTo(topRight.GetX(), topRight.GetY())
                .LineTo(topRight.GetX() + width, topRight.GetY())
                .LineTo(topRight.GetX() + width, topRight.GetY() + height)
                .LineTo(topRight.GetX(), topRight.GetY() + height)
                .ClosePathFillStroke()
                .BeginText()
                .SetFontAndSize(font, 12)
                .SetColor(iText.Kernel.Colors.DeviceRgb.BLACK, true)
                .MoveText(topRight.GetX() + 8, topRight.GetY() + height - 18);
            // The first baseline is 18 below the top edge, and each following line moves down
            // another 18.
            foreach (var line in lines)
            {
                pdfCanvas.ShowText(line);
                pdfCanvas.MoveText(0, -18);
            }
            pdfCanvas.EndText();
            return new PdfPoint(width, height);
        }
        private PdfPoint AddTableToolTip(Document document, PdfPoint topRight, PdfCanvas pdfCanvas)
        {
            // The table is laid out once against the page's effective area only to measure its
            // size; the drawing happens through the cell below.
            var table = CreateToolTipTable();
            var toolTipCell = new Cell()
                .Add(table)
                .SetPadding(0)
                .SetMargin(0)
                .SetVerticalAlignment(VerticalAlignment.BOTTOM)
                .SetHorizontalAlignment(HorizontalAlignment.LEFT)
                .SetBorder(Border.NO_BORDER)
                .SetWidth(500)
                .SetHeight(500);
            var pageRectangle = page.GetPageSize();
            var area = document.GetPageEffectiveArea(new PageSize(pageRectangle));
            var occupiedArea = table.CreateRendererSubTree().SetParent(document.GetRenderer())
                .Layout((new LayoutContext(new LayoutArea(ToolTips.PageNumber, area)))).GetOccupiedArea().GetBBox();
            topRight = LeftBottomCornerTable(pageRectangle, occupiedArea, topRight);
            // Left and bottom offsets put the cell at the adjusted anchor inside a 500 by 500
            // canvas.
            toolTipCell.SetRelativePosition((float)topRight.GetX(), 0, 0, (float)topRight.GetY());
            var canvas = new iText.Layout.Canvas(pdfCanvas, new Rectangle(500, 500));
            canvas.Add(toolTipCell);
            return new PdfPoint(occupiedArea.GetWidth(), occupiedArea.GetHeight());
        }

        private static PdfPoint LeftBottomCornerTable(Rectangle page, Rectangle tableArea, PdfPoint topRight)
        {
            // Negative amount by which the tooltip overruns the right edge, or 0 if it fits. For
            // example, page width 595, anchor x 500 and width 120 give 595 - 620 = -25.
            var x = System.Math.Min(page.GetWidth() - (topRight.GetX() + tableArea.GetWidth()), 0);
            var y = System.Math.Min(page.GetHeight() - (topRight.GetY() + tableArea.GetHeight()), 0);
            // An overrun of less than one point in both directions leaves the anchor unchanged;
            // otherwise it moves by (x, y), for example 25 left and 0 vertically. Only the right
            // and top edges are checked.
            if (-1 < (System.Math.Min(x, y)))
            {
                return topRight;
            }
            return topRight.Translate(new PdfPoint(x,y));
        }

        private iText.Layout.Element.Table CreateToolTipTable()
        {
            // One column with a 1-point black frame; each element gets its own borderless row.
            var table = new iText.Layout.Element.Table(1).SetBorder(new SolidBorder(iText.Kernel.Colors.DeviceRgb.BLACK, 1));
            foreach (var element in tooltip)
            {
                table.AddCell(new Cell().Add(element).SetBorder(Border.NO_BORDER));
            }

            table.SetBackgroundColor(Common.Conversion.Color(Enum.Color.ToolTipBackground))
                .SetStrokeColor(Common.Conversion.Color(Enum.Color.Black));
            return table;
        }

        private IPdfOCG OpenLayer(PdfLayer layer)
        {
            // A named layer gives an AllOn membership with the new layer, a named membership
            // builds its own, and anything else yields null.
            var openLayer = layerService?.GetLayerWithName(layerName);
            if (openLayer == null)
            {
                var layerMemberShip = layerService?.GetLayerMembership(layerName);
                if (layerMemberShip == null)
                {
                    return null;
                }
                return layerMemberShip.CreateToolTipLayerMembership(layer);
            }
            var layerMembership = new PdfLayerMembership(pdfDocument);
            layerMembership.AddLayer(openLayer.GetPdfLayer());
            layerMembership.AddLayer(layer);
            layerMembership.SetVisibilityPolicy(PdfName.AllOn);
            return layerMembership;
        }
    }
}
