/*
 * Adds block elements to an iText document and, when an element carries an action, works out the
 * rectangle the element covers on the page and passes it to that action. BlockElementAction pairs
 * a built element with a callback on the PDF builder. DocumentActionAdd.Add first places the
 * element through the base Document. It then reads where the renderer's current area now starts
 * and measures the element on its own in a borderless one-cell table. Those two results, shifted
 * by the bottom margin, form the box. The position read depends on the renderer state the add
 * leaves behind, so it must come after base.Add.
 */
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.File;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using Cell = iText.Layout.Element.Cell;
using PageSize = iText.Kernel.Geom.PageSize;
using Table = iText.Layout.Element.Table;

namespace FluentPDF
{
    /// <summary>
    /// Pairs a block element with the callback that should receive its page box; Build returns the
    /// same element instance each time, so it is laid out once by the document and again when
    /// measured.
    /// </summary>
    public class BlockElementAction
    {
        private readonly IBlockElement blockElement;

        internal BlockElementAction(IBlockElement blockElement, Action<IPdfBuilder> action)
        {
            Action = action;
            this.blockElement = blockElement;
        }

        /// <summary>
        /// Callback run on the PDF builder; AddAction asks it whether it carries an action before
        /// computing any geometry.
        /// </summary>
        internal Action<IPdfBuilder> Action { get; }

        public IBlockElement Build()
        {
            return blockElement;
        }
    }

    public sealed class DocumentActionAdd : Document
    {
        /// <summary>
        /// Element most recently passed to Add; AddAction and GetParagraphSize read it, so it must
        /// be set before AddAction runs.
        /// </summary>
        private BlockElementAction blockElementAction;
        /// <summary>
        /// Width (X) and height (Y) of the last element, as measured by GetParagraphSize.
        /// </summary>
        private PdfPoint blockElementSize;
        /// <summary>
        /// X of the current area and its height, read just after the element was added; used as the
        /// element's lower-left corner before the margin shift.
        /// </summary>
        private PdfPoint cursorPosition;

        public DocumentActionAdd(PdfDocument pdfDoc, PageSize pageSie) : base(pdfDoc, pageSie)
        {
        }


        /// <summary>
        /// The order matters: the element is added and, if large, flushed before the action box is
        /// computed, so the renderer's current area already sits below the new element.
        /// </summary>
        public void Add(BlockElementAction element)
        {
            var blockElement = element.Build();
            CheckClosingStatus();
            base.Add(blockElement);
            switch (blockElement)
                {
                // Large elements such as tables must be bound to this document and flushed, or
                // their content would not be laid out at this point.
                case ILargeElement l:
                    l.SetDocument(this);
                    l.FlushContent();
                    break;
            }

            blockElementAction = element;

            // Runs only after the add, because GetCursorPositionPage reads the area the renderer
            // has left.
            AddAction();
        }

        private void AddAction()
        {
            // Elements without an action skip all measuring and layout work.
            if (!blockElementAction.Action.GetHasAction()) return;
            cursorPosition = GetCursorPositionPage();
            blockElementSize = GetBlockElementSize();
            // The current area's height is measured from the bottom margin, so the margin is added
            // back to get page coordinates.
            var topBottomMargin = GetBottomMargin();
            var box = GetBox(topBottomMargin);
            blockElementAction.Action.CreateAction(box);
        }


        /// <summary>
        /// Example: area X 36, height 500, bottom margin 36 and an element 200 wide and 30 high
        /// give a box from (36, 536) to (236, 566).
        /// </summary>
        private BoundingBox2D GetBox(float inputBottomMargin)
        {
            return new BoundingBox2D(GetElementsLeftBottomCorner(inputBottomMargin),
                GetElementsRightTopCorner(inputBottomMargin));
        }

        private PdfPoint GetElementsLeftBottomCorner(float inputBottomMargin)
        {
            return new PdfPoint(cursorPosition.GetX(), cursorPosition.GetY() + inputBottomMargin);
        }

        private PdfPoint GetElementsRightTopCorner(float inputBottomMargin)
        {
            return new PdfPoint(blockElementSize.GetX() + cursorPosition.GetX(), 
                cursorPosition.GetY() + blockElementSize.GetY() + inputBottomMargin);
        }


        /// <summary>
        /// The page is built from the tooltip page size, and its effective area is that page minus
        /// the document margins, so the measured width is capped by the usable width.
        /// </summary>
        private PdfPoint GetBlockElementSize()
        {
            var pageRectangle = new Rectangle((float)ToolTips.PageSize.X,(float) ToolTips.PageSize.Y);
            var pageRect = GetPageEffectiveArea(new PageSize(pageRectangle));
            return GetParagraphSize(pageRect);
        }

        /// <summary>
        /// After an add, the current area's top edge lies just under the last element, so its
        /// height (not its Y) is taken as the element's bottom, relative to the bottom margin.
        /// </summary>
        private PdfPoint GetCursorPositionPage()
        {
            var bbox = GetRenderer().GetCurrentArea().GetBBox();
            var textPositionX = bbox.GetX();
            var textPositionY = bbox.GetHeight();
            return new PdfPoint(textPositionX, textPositionY);
        }
        
        /// <summary>
        /// The element is wrapped in a one-column table with no border, padding or margin, so only
        /// the element's own size is measured. The renderer is parented to the document renderer so
        /// inherited properties such as fonts apply. It is laid out on page 0 within the given
        /// area, and the occupied bounding box gives width and height.
        /// </summary>
        private PdfPoint GetParagraphSize(Rectangle pageSize)
        {
            Rectangle bbox = new iText.Layout.Element.Table(1)
                .SetBorder(Border.NO_BORDER)
                .AddCell(new Cell()
                    .SetPadding(0f)
                    .SetMargin(0f)
                    .Add(blockElementAction.Build())
                    .SetBorder(Border.NO_BORDER))
                .CreateRendererSubTree()
                .SetParent(GetRenderer())
                .Layout(new LayoutContext(new LayoutArea(0, pageSize)))
                .GetOccupiedArea()
                .GetBBox();
            return new PdfPoint(bbox.GetWidth(),bbox.GetHeight());
        }
    }
}
