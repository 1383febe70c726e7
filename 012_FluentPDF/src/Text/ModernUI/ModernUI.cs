/*
 * Maps each drawing-icon name to one character of the ModernUI icon font and wraps it in a new
 * FontBuilder. The class holds only the IPdfBuilder it was created with. Every public method
 * passes that builder, FontFamily.ModernUI and a one-character string to the FontBuilder
 * constructor and returns the result, so the caller goes on to set size, colour, margins, padding
 * or an action and finishes with Build or AddToDocumentHere. Nothing is cached between calls, so
 * calling the same method twice gives two independent builders. Many names map to the same code
 * point, and those icons draw identically.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;

namespace FluentPDF.Text.ModernUI
{
    /// <summary>
    /// The drawing icons. The icon font "Modern UI Icons - Drawing" is not served by any registry;
    /// the font under its resource name is Material Design Icons 1.6 (the same author's later
    /// set), and each glyph here is that set's icon of the same or the nearest meaning, by the code
    /// point its own stylesheet gives.
    /// </summary>
    internal sealed class ModernUI : IModernUI
    {
        /// <summary>
        /// Document builder passed unchanged to every glyph builder this class creates. It is set
        /// once in the constructor and is not checked for null here, so any null handling is left
        /// to FontBuilder or to the call that finally uses it.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Internal, so instances can only be created inside this assembly; callers outside it
        /// reach these icons through IModernUI.
        /// </summary>
        internal ModernUI(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public IFontBuilder Image()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF2E9");
        }

        public IFontBuilder ImageMultiple()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF2F9");
        }

        public IFontBuilder ImageHdr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF2F5");
        }

        public IFontBuilder ImageRedeye()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF208");
        }

        public IFontBuilder ImageFocus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF2F1");
        }

        public IFontBuilder ImageAnts()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF489");
        }

        public IFontBuilder ArrowCollapsed()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF615");
        }

        public IFontBuilder ArrowExpand()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF616");
        }

        /// <summary>
        /// VectorPen's code point F559 is reused by VectorLineCurve and VectorLineSpline, and
        /// VectorPenMinus's F55A is reused by VectorGroupRemoved. Each method holds its own copy of
        /// the string, so editing one changes only that method; if the pairs are meant to match,
        /// they have to be edited together.
        /// </summary>
        public IFontBuilder VectorPen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF559");
        }

        public IFontBuilder VectorPenAdd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF55F");
        }

        public IFontBuilder VectorPenMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF55A");
        }

        public IFontBuilder VectorPenConvert()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF561");
        }

        /// <summary>
        /// FullscreenBox and Fullscreen both return F293 and render identically. Giving one of them
        /// a distinct glyph only needs its string changed, because nothing else depends on the
        /// method name.
        /// </summary>
        public IFontBuilder FullscreenBox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF293");
        }

        public IFontBuilder Fullscreen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF293");
        }

        public IFontBuilder DrawPencil()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF3EB");
        }

        public IFontBuilder Edit()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF3ED");
        }

        /// <summary>
        /// DrawPenReflection and DrawPen share F3EA, so the reflected and plain pens look the same.
        /// DrawPenAdd (F3EC) and DrawPenMinus (F3EF) each have their own code point.
        /// </summary>
        public IFontBuilder DrawPenReflection()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF3EA");
        }

        public IFontBuilder DrawPen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF3EA");
        }

        public IFontBuilder DrawPenAdd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF3EC");
        }

        public IFontBuilder DrawPenMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF3EF");
        }

        /// <summary>
        /// DrawMarkerReflection and DrawMarker both return F652, the same pattern as the pen pair
        /// above.
        /// </summary>
        public IFontBuilder DrawMarkerReflection()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF652");
        }

        public IFontBuilder DrawMarker()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF652");
        }

        /// <summary>
        /// DrawPaintbrush, DrawBrushReflection and DrawBrush all return F0E3, so three names give
        /// one glyph. DrawButton, which sits between them, has a separate code point.
        /// </summary>
        public IFontBuilder DrawPaintbrush()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF0E3");
        }

        public IFontBuilder DrawButton()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF12F");
        }

        public IFontBuilder DrawBrushReflection()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF0E3");
        }

        public IFontBuilder DrawBrush()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF0E3");
        }

        public IFontBuilder Dropper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF20A");
        }

        /// <summary>
        /// VectorLineCurve and VectorLineSpline return VectorPen's F559 rather than a line glyph of
        /// their own, while VectorLine below has its own code point, F55E.
        /// </summary>
        public IFontBuilder VectorLineCurve()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF559");
        }

        public IFontBuilder VectorLineSpline()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF559");
        }

        public IFontBuilder VectorLine()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF55E");
        }

        public IFontBuilder VectorRectangle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF5C6");
        }

        public IFontBuilder VectorPolygon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF560");
        }

        public IFontBuilder VectorCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF556");
        }

        public IFontBuilder VectorStar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4D2");
        }

        /// <summary>
        /// Same code point as VectorPenMinus (F55A). VectorGroup, next, has a distinct one.
        /// </summary>
        public IFontBuilder VectorGroupRemoved()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF55A");
        }

        public IFontBuilder VectorGroup()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF2C3");
        }

        /// <summary>
        /// The point and curve variants collapse in pairs: RedoPoint and RedoCurve both give F44F,
        /// and UndoPoint and UndoCurve both give F54D. Plain Redo and Undo each use the code point
        /// one below their variants (F44E and F54C), so they render differently from them.
        /// </summary>
        public IFontBuilder RedoPoint()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF44F");
        }

        public IFontBuilder UndoPoint()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF54D");
        }

        public IFontBuilder Redo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF44E");
        }

        public IFontBuilder Undo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF54C");
        }

        public IFontBuilder RedoCurve()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF44F");
        }

        public IFontBuilder UndoCurve()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF54D");
        }

        /// <summary>
        /// The four rotate methods use four consecutive, distinct code points: left F465,
        /// counterclockwise F466, right F467, clockwise F468. Unlike the undo and redo variants,
        /// they never share a glyph.
        /// </summary>
        public IFontBuilder TransformRotateRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF467");
        }

        public IFontBuilder TransformRotateLeft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF465");
        }

        public IFontBuilder TransformRotateCounterclockwise()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF466");
        }

        public IFontBuilder TransformRotateClockwise()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF468");
        }

        public IFontBuilder TransformFlipVertical()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4E2");
        }

        public IFontBuilder TransformFlipHorizontal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4E1");
        }

        /// <summary>
        /// TilesPlus (F416) and TilesMinus (F375) are reused by LayerAdd and LayerMinus further
        /// down, so the tile and layer add/remove icons look the same.
        /// </summary>
        public IFontBuilder TilesPlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF416");
        }

        public IFontBuilder TilesMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF375");
        }

        public IFontBuilder TilesFour()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF570");
        }

        public IFontBuilder TilesNine()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF573");
        }

        public IFontBuilder TilesSixteen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF03B");
        }

        /// <summary>
        /// The text-style methods each return a distinct code point, except for the size and
        /// typeface synonyms noted below.
        /// </summary>
        public IFontBuilder TextBold()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF264");
        }

        public IFontBuilder TextItalic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF277");
        }

        public IFontBuilder TextUnderline()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF287");
        }

        public IFontBuilder TextStrikethrough()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF280");
        }

        public IFontBuilder TextOverline()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF5F4");
        }

        public IFontBuilder TextSize()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF27F");
        }

        /// <summary>
        /// Plus and Up are synonyms here, as are Minus and Down: TextSizePlus and TextSizeUp both
        /// return F273, and TextSizeMinus and TextSizeDown both return F271. TextSize itself has a
        /// code point of its own.
        /// </summary>
        public IFontBuilder TextSizePlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF273");
        }

        public IFontBuilder TextSizeMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF271");
        }

        public IFontBuilder TextSizeUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF273");
        }

        public IFontBuilder TextSizeDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF271");
        }

        /// <summary>
        /// TextSerif and TextSans both return F284, so the output does not distinguish serif from
        /// sans; TextScript has its own code point.
        /// </summary>
        public IFontBuilder TextSerif()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF284");
        }

        public IFontBuilder TextSans()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF284");
        }

        public IFontBuilder TextScript()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF27C");
        }

        /// <summary>
        /// The four TextAlign methods occupy F260 to F263 in the order center, justify, left,
        /// right. AlignLeft, AlignCenter and AlignRight further down use other code points, so the
        /// two alignment families draw differently.
        /// </summary>
        public IFontBuilder TextAlignLeft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF262");
        }

        public IFontBuilder TextAlignCenter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF260");
        }

        public IFontBuilder TextAlignRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF263");
        }

        public IFontBuilder TextAlignJustify()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF261");
        }

        public IFontBuilder Crop()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF19E");
        }

        public IFontBuilder Crosshair()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1A3");
        }

        /// <summary>
        /// The dimension methods fold down to four code points. Every width line or arrow variant,
        /// whether short, thick or plain, gives F1DC; every height variant gives F1DD; box widths
        /// give F4EF; box heights give F4F2. For example, DimensionArrowLineWidthThick and
        /// DimensionLineWidthShort both return F1DC, so neither thickness nor arrowheads show in
        /// the output.
        /// </summary>
        public IFontBuilder DimensionLineWidthShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DC");
        }

        public IFontBuilder DimensionLineHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DD");
        }

        public IFontBuilder DimensionLineHeightShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DD");
        }

        /// <summary>
        /// DimensionBoxWidth and DimensionBoxHeight match DimensionArrowBoxWidth and
        /// DimensionArrowBoxHeight below, so the arrow and plain box variants are the same glyphs.
        /// </summary>
        public IFontBuilder DimensionBoxWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4EF");
        }

        public IFontBuilder DimensionBoxHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4F2");
        }

        public IFontBuilder DimensionArrowLineWidthThick()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DC");
        }

        public IFontBuilder DimensionArrowLineWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DC");
        }

        public IFontBuilder DimensionArrowLineWidthShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DC");
        }

        public IFontBuilder DimensionArrowLineHeightThick()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DD");
        }

        public IFontBuilder DimensionArrowLineHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DD");
        }

        public IFontBuilder DimensionArrowLineHeightShort()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DD");
        }

        public IFontBuilder DimensionArrowBoxWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4EF");
        }

        public IFontBuilder DimensionArrowBoxHeight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4F2");
        }

        /// <summary>
        /// Listed apart from the other width methods but returns the same F1DC as all of them.
        /// </summary>
        public IFontBuilder DimensionLineWidth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1DC");
        }

        /// <summary>
        /// The four arrange methods span F03D to F040: bring forward F03D, bring to front F03E,
        /// send backward F03F, send to back F040. LayerUp and LayerDown below reuse F03D and F03F,
        /// the one-step moves, not the to-front and to-back ones.
        /// </summary>
        public IFontBuilder LayerArrangeSolidSendtoback()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF040");
        }

        public IFontBuilder LayerArrangeSolidBringtofront()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF03E");
        }

        public IFontBuilder LayerArrangeSolidSendbackward()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF03F");
        }

        public IFontBuilder LayerArrangeSolidBringforward()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF03D");
        }

        public IFontBuilder AlignLeft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF61F");
        }

        public IFontBuilder AlignCenter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF61E");
        }

        public IFontBuilder AlignRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF620");
        }

        /// <summary>
        /// Unlike the three Align methods above it, this one reuses TextAlignJustify's F261, so
        /// AlignJustify and TextAlignJustify draw the same glyph.
        /// </summary>
        public IFontBuilder AlignJustify()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF261");
        }

        /// <summary>
        /// Printer, PrinterText and PrinterBlank all return F42A, so the three printer names give
        /// one glyph.
        /// </summary>
        public IFontBuilder Printer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF42A");
        }

        public IFontBuilder PrinterText()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF42A");
        }

        public IFontBuilder PrinterBlank()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF42A");
        }

        /// <summary>
        /// Layer (F328) and LayerDelete (F329) have their own consecutive code points. The other
        /// layer methods borrow theirs from the arrange and tiles methods above.
        /// </summary>
        public IFontBuilder Layer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF328");
        }

        public IFontBuilder LayerDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF03F");
        }

        public IFontBuilder LayerUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF03D");
        }

        public IFontBuilder LayerAdd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF416");
        }

        public IFontBuilder LayerMinus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF375");
        }

        public IFontBuilder LayerDelete()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF329");
        }

        public IFontBuilder ImageExport()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF207");
        }

        public IFontBuilder ImageGallery()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF2EA");
        }

        /// <summary>
        /// Each list method from here through ListMerge returns a different code point, so unlike
        /// several groups above, no two of them render alike.
        /// </summary>
        public IFontBuilder ListOne()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF279");
        }

        public IFontBuilder ListTwo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF27B");
        }

        public IFontBuilder List()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF572");
        }

        public IFontBuilder ListCreate()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF412");
        }

        public IFontBuilder ListStar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4CE");
        }

        public IFontBuilder ListGear()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF493");
        }

        public IFontBuilder ListSelect()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF5C7");
        }

        public IFontBuilder ListReorderDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4BD");
        }

        public IFontBuilder ListReorder()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4BA");
        }

        public IFontBuilder ListReorderUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF4BC");
        }

        public IFontBuilder ListHidden()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF413");
        }

        public IFontBuilder ListMerge()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF410");
        }

        /// <summary>
        /// The two "All" variants use adjacent code points (F54F, F54E) far from SectionExpand and
        /// SectionCollapse (F140, F143), and all four are distinct.
        /// </summary>
        public IFontBuilder SectionExpandAll()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF54F");
        }

        public IFontBuilder SectionCollapseAll()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF54E");
        }

        public IFontBuilder SectionExpand()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF140");
        }

        public IFontBuilder SectionCollapse()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF143");
        }

        public IFontBuilder CheckmarkCross()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF156");
        }

        public IFontBuilder CheckmarkUncrossed()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF12C");
        }

        public IFontBuilder FolderOpen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF256");
        }

        public IFontBuilder Folder()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF24B");
        }

        public IFontBuilder FolderLock()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF250");
        }

        public IFontBuilder FolderEllipsis()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF253");
        }

        /// <summary>
        /// The three cursor methods each return their own code point; F1B4 and F1B5 are adjacent,
        /// and the hand uses F1B7.
        /// </summary>
        public IFontBuilder Appbarcursordefault()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1B4");
        }

        public IFontBuilder Appbarcursordefaultoutline()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1B5");
        }

        public IFontBuilder Appbarcursorhand()
        {
            return new FontBuilder(pdfBuilder, FontFamily.ModernUI, "\uF1B7");
        }

        /// <summary>
        /// Explicit implementation of IFluentInterface.GetType that forwards to object.GetType, so
        /// a caller holding the interface still gets the runtime type, ModernUI. This member is the
        /// only use of the System import, which is needed for Type.
        /// </summary>
        Type IFluentInterface.GetType() => GetType();
    }
}
