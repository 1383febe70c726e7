/*
 * Builds a text table cell: text collected through the inherited Unicode text builder is shortened
 * or wrapped to fit a width limit and then placed in an iText cell. The fluent setters store
 * options until Build. Build first registers the Excel export value and adds any filler cells the
 * export asks for. It then adds the real cell to the table, fits the text to a width taken either
 * from MaxWidth or from the spanned columns, and attaches the text block, renderer, spacing,
 * alignment and borders. When text is shortened, the full text may be attached as a tooltip
 * through the cell's action.
 */
using System;
using System.Text;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table.Column;
using FluentPDF.Table.Renders;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Unicode;
using HorizontalAlignment=FluentPDF.Enum.HorizontalAlignment;
using VerticalAlignment=FluentPDF.Enum.VerticalAlignment;
using Element=iText.Layout.Element;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Kernel.Colors;
using iText.Layout.Splitting;
using iText.Layout.Renderer;
using FluentPDF.Reference;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Table.Cell.RowSpan;

namespace FluentPDF.Table.Cell
{
    internal sealed class CellToBuilder : UnicodeTextBuilder<ICellToDefaultBuilder>, ICellToDefaultBuilder
    {
        private bool columnLineLeft;
        private bool columnLineRight;

        private int columnSpan=1;

        private HorizontalAlignment textAlignment;

        private CellAlignment cell;

        private readonly TableBuilder tableBuilder;

        private readonly FluentPDF.Action.Action<ICellToDefaultBuilder> action;
        public  IMarginBuilder<ICellToDefaultBuilder>  Margin                    => margin;
        private readonly MarginBuilder<ICellToDefaultBuilder, Element.Cell> margin;
        public  IAction<ICellToDefaultBuilder>         Action                    => action;
        public  IPaddingBuilder<ICellToDefaultBuilder> Padding                   => padding;
        private readonly PaddingBuilder<ICellToDefaultBuilder, Element.Cell> padding;

        /// <summary>
        /// When set, SetMaxWidth replaces maxWidth with the summed widths of the spanned columns
        /// during Build.
        /// </summary>
        private bool maxWidthToSize;

        /// <summary>
        /// Width limit used for truncation and wrapping. Null disables both, because a lifted
        /// comparison such as maxWidth &lt; TextWidth(x) is false when maxWidth is null.
        /// </summary>
        private double? maxWidth;
        private float? cellHeight;

        internal CellToBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder)
        {
            SetBuilder(this);

            this.tableBuilder=tableBuilder;
            PdfBuilder       =pdfBuilder;

            // The action is bound to the table's canvas object when the table has one, otherwise
            // to the PDF builder.
            if(tableBuilder.CanvasObject != null)
            {
                action=new FluentPDF.Action.Action<ICellToDefaultBuilder>(this, this.tableBuilder.CanvasObject);
            }
            else
            {
                action=new FluentPDF.Action.Action<ICellToDefaultBuilder>(this, pdfBuilder);
            }

            margin  =new MarginBuilder<ICellToDefaultBuilder, Element.Cell>(this);
            padding =new PaddingBuilder<ICellToDefaultBuilder, Element.Cell>(this);

            // Default padding applied at construction, so any later Padding call on this builder
            // replaces it.
            padding.SetAll(2, 0.5);

            SetBuilder(this);
        }

        internal CellToBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, double value) : this(tableBuilder, pdfBuilder)
        {
            Append(value);
        }

        internal CellToBuilder(TableBuilder tableBuilder, IPdfBuilder pdfBuilder, string text) : this(tableBuilder, pdfBuilder)
        {
            Append(text);
        }

        private int rowSpan=1;

        public ICellToDefaultBuilder ReferenceForThis(string referenceName)
        {
            action.ReferenceNameForThis=referenceName;
            return this;
        }

        public ICellToDefaultBuilder ColumnLineLeft()
        {
            columnLineLeft=true;
            return this;
        }

        public ICellToDefaultBuilder ColumnLineRight()
        {
            columnLineRight=true;
            return this;
        }

        public ICellToDefaultBuilder ColumnSpan(int inputColumnSpan)
        {
            columnSpan=inputColumnSpan;
            return this;
        }

        public ICellToDefaultBuilder RowSpan(int inputRowSpan)
        {
            rowSpan=inputRowSpan;
            return this;
        }

        private string[,] overwriteValueInExcelExport;

        public ICellToDefaultBuilder OverwriteValueInExcelExport(string excelValue)
        {
            overwriteValueInExcelExport=new string[1, 1];

            overwriteValueInExcelExport[0, 0]=excelValue;

            return this;
        }

        public ICellToDefaultBuilder OverwriteValueInExcelExport(double excelValue)
        {
            overwriteValueInExcelExport=new string[1, 1];

            // Formats the number with the decimal settings of the table's PDF builder before
            // storing it as export text.
            overwriteValueInExcelExport[0, 0]=tableBuilder.PdfBuilder.Settings.Decimal.ConvertValue(excelValue);

            return this;
        }

        public ICellToDefaultBuilder OverwriteValueInExcelExport(string[,] excelValue)
        {
            overwriteValueInExcelExport=excelValue;

            return this;
        }
        public ICellToDefaultBuilder MaxWidthToCellSize()
        {
            maxWidthToSize=true;
            return this;
        }

        public ICellToDefaultBuilder MaxWidth(double width)
        {
            // Clears the cell-size mode so that SetMaxWidth keeps this explicit width.
            maxWidthToSize=false;
            maxWidth      =width*Common.Conversion.PointToMillimeter;
            return this;
        }

        public ICellToDefaultBuilder Height(double height)
        {
            cellHeight=(float) (height*Common.Conversion.PointToMillimeterFloat);
            return this;
        }

        public ITableBuilder Build()
        {
            // Truncation runs first, using the limit set through MaxWidth. Its result also becomes
            // the default export value, so the export shows the same shortened text unless it is
            // overridden.
            string toCellText =GetCellText(GetText());

            if(overwriteValueInExcelExport == null)
            {
                overwriteValueInExcelExport=new string[1, 1];

                overwriteValueInExcelExport[0, 0]=toCellText;
            }

            // The returned number is used as a count of borderless 1×1 filler cells. These are
            // added straight to the underlying iText table ahead of this cell and take up grid
            // positions before it.
            int x =tableBuilder.ExcelExport.SetExcelValue(overwriteValueInExcelExport, rowSpan, columnSpan);

            for(int i=0;
                i < x;
                i++)
            {
                cell=new CellAlignment(1, 1);

                cell.SetBorder(Border.NO_BORDER);

                tableBuilder.Table.AddCell(cell);
            }

            cell=new CellAlignment(rowSpan,
                                   columnSpan);

            if(backgroundColor != null)
            {
                cell.SetBackgroundColor(backgroundColor);
            }

            if(cellHeight.HasValue)
            {
                cell.SetHeight((float) cellHeight.Value);
            }

            // Added before SetMaxWidth, alignment and borders, because those read the column index
            // iText assigns when the cell is added.
            tableBuilder.AddCell(cell);

            SetMaxWidth();

            // Spanning rows use wrapped text instead. It is computed after SetMaxWidth so that a
            // limit derived from the cell size is already available.
            if(1 < rowSpan)
            {
                toCellText=GetCellTextRowSpan();
            }

            // The text is built through the PDF builder with the table's default font size and the
            // text colour given as hex. The colour and the regular font are then also set on the
            // cell itself.
            IBlockElement blockElement =PdfBuilder.Add
                                                 .Text(toCellText)
                                                 .TextStyle.Size(tableBuilder.DefaultFontSize)
                                                 .Color(Common.Conversion.RGBToHEX(textColor))
                                                 .Return()
                                                 .Build()
                                                 .Build();

            cell
               .Add(blockElement)
               .SetFontColor(textColor)
               .SetFont(Common.Fonts.Regular);

            SetRender();

            margin.NotConstructorElement(cell);
            padding.NotConstructorElement(cell);

            SetVerticalAlignment();
            SetHorizontalAlignment();
            SetBorders();

            return tableBuilder;
        }

        private void SetMaxWidth()
        {
            if(!maxWidthToSize)
            {
                return;
            }

            // Sums the widths of every spanned column. A cell at column 1 spanning 2 columns of
            // width 30 and 45 gets 75. A negative width in any spanned column clears maxWidth,
            // which turns truncation off.
            double totalWidth =0;

            List<Column.Column> columns=tableBuilder.Columns;

            int start=cell.GetCol();
            int end  =cell.GetColspan()+start;

            for(int i=start;
                i < end;
                i++)
            {
                if(columns[i].Width < 0)
                {
                    maxWidth=null;
                    return;
                }

                totalWidth+=columns[i].Width;
            }

            maxWidth=totalWidth;
        }

        private void SetRender()
        {
            // True while the table header is not complete. Spanning cells get the row-span
            // renderer only once the header is complete; every other cell gets the action renderer
            // with this flag.
            bool hasNoHeader = !tableBuilder.Header.IsComplete;

            if(1 < rowSpan && !hasNoHeader)
            {
                cell.SetNextRenderer(new CellRowSpanRenderer(cell, Common.Fonts.Regular, action.Cast<IPdfBuilder>(PdfBuilder), tableBuilder, false));
                return;
            }

            cell.SetNextRenderer(new CellActionRenderer(cell, action.Cast<IPdfBuilder>(PdfBuilder), tableBuilder, hasNoHeader));
        }

        /// <summary>
        /// Measures the widest line in the regular font at the table's default size, splitting on
        /// both the platform newline and "\n", then adds a fixed 16. Lines of width 40 and 55 give
        /// 71.
        /// </summary>
        public double TextWidth(string text)
        {
            float width=0;

            foreach(string line in text.Split(new[]
                                              {
                                                  Environment.NewLine, "\n"
                                              },
                                              StringSplitOptions.None))
            {
                width=Math.Max(width, Common.Fonts.Regular.GetWidth(line, Conversion.FontSize(tableBuilder.DefaultFontSize)));
            }

            width+=16;

            return width;
        }

        /// <summary>
        /// Wraps the text onto at most rowSpan lines within maxWidth. Text that already fits, or
        /// has no limit, is returned unchanged.
        /// </summary>
        public string GetCellTextRowSpan()
        {
            string text = GetText();

            if(!(maxWidth < TextWidth(text)))
            {
                return text;
            }

            StringBuilder sb=new StringBuilder();

            // Each word gets its space back, and words wider than maxWidth are cut into pieces, so
            // that every piece can stand on a line by itself.
            string[] splitTexts=text.Split(' ');

            List<string> textList=new List<string>();

            foreach(string splitText in splitTexts)
            {
                textList.AddRange(SplitLongWord(splitText+" "));
            }

            int max=textList.Count;

            int start =0;
            int index =0;
            bool found=false;

            // Greedy fill: pieces from start are joined until adding piece count overflows. Pieces
            // start..count-1 then form a line, and count starts the next one. When the line about
            // to be emitted is number rowSpan, it gets "..." and the rest is dropped. With rowSpan
            // 2 and pieces "aa ", "bb ", "cc " where two fit per line, the lines are "aa bb" and
            // "cc", without dots.
            for(int count=start;
                count < max;
                count++)
            {
                if(maxWidth < TextWidth(string.Join("", textList.Skip(start).Take(count-start+1))))
                {
                    string toAdd=string.Join("", textList.Skip(start).Take(count-start));
                    index++;

                    if(index == rowSpan)
                    {
                        sb.AppendLine(toAdd+"...");
                        found=true;
                        break;
                    }

                    sb.AppendLine(toAdd);
                    start=count;
                }
            }

            if(!found && string.IsNullOrEmpty(action.GetReferenceTo()) && string.IsNullOrEmpty(action.GetURI()) && !action.GetHasToolTip())
            {
                action.ToolTip(text, Common.Fonts.Regular);
            }

            if(found)
            {
                return sb.ToString().Trim();
            }

            // Nothing was cut off, so the remaining pieces form the last line. Trim removes the
            // trailing space and newline.
            sb.AppendLine(string.Join("", textList.Skip(start).Take(max-start)));
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Cuts the word just before the character that would push a piece past maxWidth. The
        /// remainder is always added at the end, so the pieces concatenate back to the original
        /// word.
        /// </summary>
        public List<string> SplitLongWord(string word)
        {
            if(!(maxWidth < TextWidth(word)))
            {
                return new List<string>
                       {
                           word
                       };
            }

            List<string> splitWords=new List<string>();

            int max   =word.Length;
            int start =0;

            for(int index=start;
                index < max;
                index++)
            {
                if(maxWidth < TextWidth(word.Substring(start, index-start+1)))
                {
                    splitWords.Add(word.Substring(start, index-start));
                    start=index;
                }
            }

            splitWords.Add(word.Substring(start, max-start));

            return splitWords;
        }

        /// <summary>
        /// Same shortening as GetCellText, but without attaching a tooltip.
        /// </summary>
        public string FixLongText(string text)
        {
            if(!maxWidth.HasValue)
            {
                return text;
            }

            bool dotsToAdd=false;

            for(int i=text.Length;
                1 < i;
                i--)
            {
                string fixedString=!dotsToAdd ? text.Substring(0, i) : text.Substring(0, i)+"...";

                if(maxWidth < TextWidth(fixedString))
                {
                    dotsToAdd=true;
                    continue;
                }

                return fixedString;
            }

            return text;
        }

        /// <summary>
        /// Tries prefixes from the full length down to two characters. After the first prefix that
        /// is too wide, every later candidate carries "...", and the first candidate that fits is
        /// returned. For a too-wide "Invoice" the order is "Invoice", "Invoic...", "Invoi..." and
        /// so on. If even two characters plus dots overflow, the full text comes back unchanged.
        /// </summary>
        public string GetCellText(string text)
        {
            if(!maxWidth.HasValue)
            {
                return text;
            }

            bool dotsToAdd=false;

            for(int i=text.Length;
                1 < i;
                i--)
            {
                string fixedString=!dotsToAdd ? text.Substring(0, i) : text.Substring(0, i)+"...";

                if(maxWidth < TextWidth(fixedString))
                {
                    // On the first overflow the full text becomes a tooltip, unless the action
                    // already has a reference target, a URI or a tooltip.
                    if(!dotsToAdd && string.IsNullOrEmpty(action.GetReferenceTo()) && string.IsNullOrEmpty(action.GetURI()) && !action.GetHasToolTip())
                    {
                        action.ToolTip(text, Common.Fonts.Regular);
                    }

                    dotsToAdd=true;
                    continue;
                }

                return fixedString;
            }

            return text;
        }

        /// <summary>
        /// Defaults to Middle, so the row-span fallback in SetVerticalAlignment applies only when
        /// NotSpecified is set explicitly.
        /// </summary>
        private VerticalAlignment verticalAlignment=Enum.VerticalAlignment.Middle;

        public ICellToDefaultBuilder Color(Enum.Color color)
        {
            textColor=Common.Conversion.Color(color);
            return this;
        }

        public ICellToDefaultBuilder Color(string hexColor)
        {
            textColor=Common.Conversion.HEXToRGB(hexColor);
            return this;
        }

        private void SetHorizontalAlignment()
        {
            if(textAlignment != HorizontalAlignment.NotSpecified)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
                return;
            }

            // Cells spanning several columns are centred unless an alignment was given explicitly.
            if(1 < columnSpan)
            {
                cell.SetTextAlignment(Common.Conversion.TextAlignment(HorizontalAlignment.Center));
                return;
            }

            // A single-column cell with no explicit alignment inherits its column's alignment,
            // which is also stored back into textAlignment.
            textAlignment=tableBuilder.Columns[cell.GetCol()].TextAlignment;

            cell.SetTextAlignment(Common.Conversion.TextAlignment(textAlignment));
        }

        /// <summary>
        /// Black unless Color is called. It is used both for the text block and for the cell's font
        /// colour.
        /// </summary>
        private DeviceRgb textColor=Common.Conversion.Color(Enum.Color.Black);

        public ICellToDefaultBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
        {
            textAlignment=horizontalAlignment;
            return this;
        }

        private DeviceRgb backgroundColor;

        public ICellToDefaultBuilder BackgroundColor(Enum.Color color)
        {
            backgroundColor=Common.Conversion.Color(color);
            return this;
        }

        public ICellToDefaultBuilder BackgroundColor(string hexColor)
        {
            backgroundColor=Common.Conversion.HEXToRGB(hexColor);
            return this;
        }

        public ICellToDefaultBuilder VerticalAlignment(VerticalAlignment inputVerticalAlignment)
        {
            verticalAlignment=inputVerticalAlignment;
            return this;
        }

        private void SetVerticalAlignment()
        {
            if(verticalAlignment != Enum.VerticalAlignment.NotSpecified)
            {
                cell.SetVerticalAlignment(Common.Conversion.VerticalAlignment(verticalAlignment));
                return;
            }

            // Reached only after VerticalAlignment(NotSpecified). Spanning rows are then centred
            // vertically, while single-row cells keep iText's default.
            if(1 < rowSpan)
            {
                cell.SetVerticalAlignment(iText.Layout.Properties.VerticalAlignment.MIDDLE);
            }
        }

        private void SetBorders()
        {
            // Starts with no border at all. Only left and right lines of width 0.3 are added, each
            // taken from the cell's own flag or else from its column's flag.
            cell.SetBorder(Border.NO_BORDER);

            if(columnLineLeft)
            {
                cell.SetBorderLeft(new SolidBorder(0.3f));
            }
            else
            {
                int col=cell.GetCol();

                if(tableBuilder.Columns[col].ColumnLineLeft)
                {
                    cell.SetBorderLeft(new SolidBorder(0.3f));
                }
            }

            if(columnLineRight)
            {
                cell.SetBorderRight(new SolidBorder(0.3f));
            }
            else
            {
                // The right line follows the last spanned column, so a cell at column 2 spanning 3
                // checks column 4.
                int col=cell.GetCol()+cell.GetColspan()-1;

                if(tableBuilder.Columns[col].ColumnLineRight)
                {
                    cell.SetBorderRight(new SolidBorder(0.3f));
                }
            }
        }
    }
}
