/*
 * Turns a table of strings into a clickable popup and a JavaScript call string for a PDF page.
 * Data arrives through ArrayToExport, either as a string grid or as an already built JavaScript
 * array literal. AddToJavascript then measures the table and draws a popup frame, a close icon, a
 * caption and a header band on layers named from one prefix. It returns a call to e with the array
 * and a rounded rectangle, plus the close layer's dictionary. Cast carries all configured state
 * over to a builder of another type.
 */
using FluentPDF.Action.Javascript;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Languages;
using FluentPDF.Text;
using FluentPDF.Text.FontAwesome;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using System;
using System.Text;

namespace FluentPDF.Action.Excel
{
    /// <summary>
    /// Each instance holds the settings for one popup. The setters return either this object or the
    /// parent builder, so calls chain.
    /// </summary>
    internal sealed class ExportExcel<TBuilder> : IExportExcel<TBuilder>
    {
        private readonly TBuilder builder;
        private readonly LayerService layerService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly JavaScriptBuilder<TBuilder> javaScriptBuilder;
        /// <summary>
        /// Either source may be set. When exportArray is set, AddToJavascript and Size rebuild
        /// exportArrayString from it, so the grid wins over a string given earlier.
        /// </summary>
        private string[,] exportArray;
        private string exportArrayString;
        /// <summary>
        /// When true, the popup is moved one table width to the left of the anchor point.
        /// </summary>
        private bool isPopupLeft;
        /// <summary>
        /// Optional extra shift, scaled by Conversion.PointToMillimeter before it is added to the
        /// anchor.
        /// </summary>
        private PdfPoint popupOffset;
        /// <summary>
        /// Layer that, together with the close layer, must be on for the popup layer to show.
        /// </summary>
        private string layerName;
        /// <summary>
        /// Prefix for the three layer names ending in ExcelClose, ExcelOpen and ExcelPopUp built in
        /// AddToJavascript.
        /// </summary>
        private string excelLayerName;

        public ExportExcel(TBuilder builder, LayerService layerService, IPdfBuilder pdfBuilder, JavaScriptBuilder<TBuilder> javaScriptBuilder)
        {
            this.builder = builder;
            this.layerService = layerService;
            this.pdfBuilder = pdfBuilder;
            this.javaScriptBuilder = javaScriptBuilder;
        }

        /// <summary>
        /// Builds a copy bound to another builder type, copying every field and casting the
        /// JavaScript builder, so settings chosen before the cast survive it.
        /// </summary>
        public ExportExcel<T> Cast<T>(T newBuilder)
        {
            return new ExportExcel<T>(newBuilder, layerService, pdfBuilder, javaScriptBuilder.Cast(newBuilder))
            {
                exportArray = exportArray,
                exportArrayString = exportArrayString,
                isPopupLeft = isPopupLeft,
                popupOffset = popupOffset,
                layerName = layerName,
                excelLayerName = excelLayerName,
            };
        }

        /// <summary>
        /// True as soon as either export source is given; an empty string counts as not set.
        /// </summary>
        public bool AnySet()
        {
            if(exportArray != null)
            {
                return true;
            }
            if(!string.IsNullOrEmpty(exportArrayString))
            {
                return true;
            }
            return false;
        }

        public IExportExcel<TBuilder> PopupOffset(PdfPoint point)
        {
            popupOffset = point;
            return this;
        }

        /// <summary>
        /// Once set, no method here clears it.
        /// </summary>
        public IExportExcel<TBuilder> PopupToLeft()
        {
            isPopupLeft = true;
            return this;
        }

        /// <summary>
        /// Stores the grid and both layer names, then hands back the parent builder, which ends
        /// this part of the chain.
        /// </summary>
        public TBuilder ArrayToExport(string[,] array, string layer, string excelLayer)
        {
            layerName = layer;
            excelLayerName = excelLayer;
            exportArray = array;
            return builder;
        }

        /// <summary>
        /// Same as the grid overload but takes a ready array literal. Size expects the shape
        /// ArrayToString produces: rows opened by [' and cells split by ','.
        /// </summary>
        public TBuilder ArrayToExport(string javascriptArray, string layer, string excelLayer)
        {
            layerName = layer;
            excelLayerName = excelLayer;
            exportArrayString = javascriptArray;
            return builder;
        }

        /// <summary>
        /// Returns null when the settings turn Excel export off or no data is set. Otherwise it
        /// draws the popup on a new canvas of pdfBuilder and returns the script and layer.
        /// leftTopPointsInput is copied, never changed.
        /// </summary>
        public ExcelOutput AddToJavascript(PdfPoint leftTopPointsInput)
        {
            if(!pdfBuilder.Settings.GetAddExcel())
            {
                return null;
            }
            if (exportArray != null)
            {
                //The Size needs to be computed before the App can try to split the input.
                exportArrayString = ArrayToString();
            }
            if (string.IsNullOrEmpty(exportArrayString))
            {
                return null;
            }

            //The size of the table calculated with a monospaced font in the input string.
            PdfPoint tableSize = Size();
            // Copy for the canvas builder, divided by Conversion.PointToMillimeter; tableSize
            // itself stays in the unit of the anchor point and the script.
            PdfPoint tableSizePdfPoints = tableSize.DeepCopy().Scale(1d/ Conversion.PointToMillimeter);

            //The MouseOver point before shifting.
            PdfPoint leftTopPoints = leftTopPointsInput.DeepCopy();
            if (isPopupLeft)
            {
                // Example: anchor X 100 and table width 40 put the left edge at 60, so the popup
                // opens to the left of the anchor.
                leftTopPoints.Subtract(tableSize.X, 0);
            }
            if(popupOffset != null)
            {
                leftTopPoints.Add(popupOffset.Scale(Conversion.PointToMillimeter));
            }

            //The MouseOver point after shifting.
            PdfPoint leftTopPointsPdfPoints = leftTopPoints.DeepCopy().Scale(1d / Conversion.PointToMillimeter);

            //Create Content
            CanvasBuilder canvasBuilder = new CanvasBuilder(pdfBuilder);
            // The canvas is anchored 5 higher in Y than the shifted point, the same 5 used as the
            // height of the header band drawn further down.
            ICanvasBuilderFacade facade = canvasBuilder.CanvasLocation.RelativeToPage(leftTopPointsPdfPoints.X, leftTopPointsPdfPoints.Y + 5).LeftTop();
            if(layerService != null)
            {
                canvasBuilder.LayerService = layerService;
            }
            // All three layer names share the excelLayerName prefix, so two popups need different
            // prefixes to keep their layers apart.
            string closeLayer = excelLayerName + "ExcelClose";
            string openLayer = excelLayerName + "ExcelOpen";
            string popupLayer = excelLayerName + "ExcelPopUp";

            // White rectangle the size of the table on the popup layer; clicking it turns the
            // close layer off.
            IShapeStyleBuilder popup = facade.AddShape()
                .MoveTo(0, 0).LineTo(tableSizePdfPoints.X, 0).LineTo(tableSizePdfPoints.X, tableSizePdfPoints.Y).LineTo(0, tableSizePdfPoints.Y).Close()
                .Set().AddToLayer(popupLayer).Action.SetOcgState().AddOffLayers(closeLayer).Build()
                .Fill(Color.White).Stroke(Color.PribeDex);

            // Size of the close control; the icon is offset by half of it from the canvas right
            // top corner.
            double height = 5;
            // The close icon sits on the close layer above the frame (z-index 1). Clicking it
            // hides the close layer and runs er().
            IContentToolTipBuilder<ICanvasBuilderFacade> content = facade.AddContent()
                .InsertionPoint().RelativeToCanvas().Offset(-height / 2, height / 2).RectanglePosition(LocationRectangle.RightTop)
                .AddToLayer(closeLayer).SetZIndex(1).VerticalAlignment(VerticalAlignment.Middle).HorizontalAlignment(HorizontalAlignment.Center)
                .Action.SetOcgState().AddOffLayers(closeLayer).Build()
                .Action.JavaScript().ClearExcel().Build();
            // When an open layer with the same prefix exists, the icon and the frame also switch
            // it on, so a click swaps the close layer for the open layer.
            if (canvasBuilder.LayerService.Exists(openLayer))
            {
                content.Action.SetOcgState().AddOffLayers(closeLayer).AddOnLayers(openLayer).Build();
                popup.Action.SetOcgState().AddOffLayers(closeLayer).AddOnLayers(openLayer).Build();
            }
            popup.Build();
            content
                .Add(pdfBuilder.Add.Images().FontAwesomeSolid().Times().Color(Color.White).Build())
            .Build();

            // The caption is the translated clipboard text from FileInformationTranslation, drawn
            // in white at the left top on the popup layer.
            FileInformationTranslation translation = new FileInformationTranslation(pdfBuilder);
            string text = translation.CopyClipBoard();
            facade.AddText().InsertionPoint().RelativeToCanvas().Offset(0, height / 2).RectanglePosition(LocationRectangle.LeftTop)
                .Append(text).VerticalAlignment(VerticalAlignment.Middle).TextAlignment(HorizontalAlignment.Left).TextStyle.Color(Color.White).Return()
                .SetZIndex(1).AddToLayer(popupLayer).Build();
            // The popup layer becomes a membership that needs both the close layer and layerName
            // on (AllOn), so hiding either one hides the whole popup.
            facade.Layer.AddLayerMembership().Name(popupLayer)
                .AllOn().AddLayer(closeLayer).AddLayer(layerName)
            .Build();

            // Filled band 5 units tall along the canvas top edge, on the popup layer, behind the
            // caption line.
            facade.AddShape().MoveTo().RelativeToCanvas().RectanglePosition(LocationRectangle.LeftTop)
                              .LineTo().RelativeToCanvas().RectanglePosition(LocationRectangle.RightTop)
                              .LineTo().RelativeToCanvas().Offset(0, 5).RectanglePosition(LocationRectangle.RightTop)
                              .LineTo().RelativeToCanvas().Offset(0, 5).RectanglePosition(LocationRectangle.LeftTop)
                              .Close().Set()
                            .Fill(Color.PribeDex).Stroke(Color.PribeDex)
                            .AddToLayer(popupLayer)
                            .Build()
                            .Build();

            //Javascript
            PdfPoint leftTopShifted = leftTopPoints.DeepCopy().Subtract(0, tableSize.Y);//It is located on the left bottom.
            // Example: anchor (100, 200) and size (40, 30) give (100, 170) and (140, 200), the two
            // opposite corners of the table.
            PdfPoint rightBottomShifted = leftTopShifted.DeepCopy().Add(tableSize);

            // Rounded to whole numbers so the script holds integers.
            leftTopShifted.Round(0);
            rightBottomShifted.Round(0);
            ExcelOutput output = new ExcelOutput();
            // The script passes e the array literal and the four corner numbers.
            output.Javascript = string.Format("e({0}, [{1},{2},{3},{4}]);", exportArrayString, leftTopShifted.X, leftTopShifted.Y, rightBottomShifted.X, rightBottomShifted.Y);
            // Layer is the PDF dictionary of the close layer, looked up by its full name.
            output.Layer = canvasBuilder.LayerService.GetLayerWithName(closeLayer).GetPdfLayer().GetPdfObject();
            return output;
        }

        /// <summary>
        /// Estimates width and height from exportArrayString, where list[0] is the text before the
        /// first row and each later entry is one row. Each cell is padded with spaces to the next
        /// multiple of 20 characters, so 'abc' takes 20 and a 20-character cell takes 40. The
        /// widest padded row is then measured in Helvetica at size 6. Height gives every entry,
        /// list[0] included, a line of 6 × 1.2, so two rows give 3 × 7.2 = 21.6. Both sides are
        /// capped at 300.
        /// </summary>
        private PdfPoint Size()
        {
            if (exportArray != null)
            {
                exportArrayString = ArrayToString();
            }
            string[] list = exportArrayString.Split(new string[] { "['" }, StringSplitOptions.None);
            int sizeOfx = 0;
            for (int i1 = 1; i1 < list.Length; i1++)
            {
                sizeOfx = Math.Max(sizeOfx, list[i1].Split(new string[] { "'," }, StringSplitOptions.None).Length - 1);
            }
            PdfFont font = Fonts.Helvetica;
            float width = 0;
            for (int i = 0; i < list.Length - 1; i++)
            {
                //All cells must have the same size, this needs to be done here because the font is not monospaced.
                string[] split = list[i + 1].Split(new string[] { "','" }, StringSplitOptions.None);
                split[split.Length - 1] = split[split.Length - 1].Substring(0, split[split.Length - 1].Length - 4);//Delete the end.
                StringBuilder builder = new StringBuilder();
                for (int i2 = 0; i2 < split.Length; i2++)
                {
                    string s = split[i2];
                    int length = s.Length %20;
                    int addedWhiteSpace = 20 - length;
                    builder.Append(s).Append(' ', addedWhiteSpace);
                }
                width = Math.Max(width,font.GetWidth(builder.ToString(), 6));
            }
            double height = list.Length * 6 * 1.2;
            return new PdfPoint(Math.Min(300, width), Math.Min(height, 300));
        }

        /// <summary>
        /// Writes the grid as a JavaScript array of rows, with each cell single-quoted and escaped
        /// by EscapeSpecialCases, so null cells become ''.
        /// </summary>
        private string ArrayToString()
        {
            StringBuilder builder = new StringBuilder();
            // Only the escaping method of ExportToJavascriptArray is used here; the helper wraps
            // the same grid.
            ExportToJavascriptArray escaper = new ExportToJavascriptArray(exportArray);
            int rows = exportArray.GetLength(0);
            int col = exportArray.GetLength(1);
            builder.Append("[");
            for (int row = 0; row < rows; row++)
            {
                if (row != 0)
                {
                    builder.Append(",");
                }
                StringBuilder array = new StringBuilder();
                array.Append("[");
                for (int column = 0; column < col; column++)
                {
                    array.Append("'").Append(escaper.EscapeSpecialCases(exportArray[row, column])).Append("'");
                    if (column != col)
                    {
                        array.Append(",");
                    }
                }
                array.Append("]");
                builder.Append(array);
            }
            builder.Append("]");
            return builder.ToString();
        }

        /// <summary>
        /// Result pair returned by AddToJavascript: the script text and the close layer's
        /// dictionary.
        /// </summary>
        internal class ExcelOutput
        {
            public string Javascript { get; set; }
            public PdfDictionary Layer { get; set; }
        }
    }
}
