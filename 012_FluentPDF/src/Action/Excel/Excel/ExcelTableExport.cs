/*
 * Collects settings and cell values for an Excel export of the owner supplied as IBoxExcelExport,
 * and on Build draws a small toggle icon on a canvas of its own. A corner call marks the export as
 * added and returns the owner's builder, and SetExcelValue calls fill the JavaScript array. Build
 * puts the bookmark row before the header rows, creates three layers plus two membership layers
 * for each build, and draws a green export icon and a red close icon that swap with each other
 * through layer state. IsAdded gates Build and is cleared after it.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Sections;

namespace FluentPDF.Action.Excel.Excel
{
    internal class ExcelTableExport<TBuilder> : IExcelTableExport<TBuilder>
    {
        private readonly IBoxExcelExport<TBuilder> builder;
        /// <summary>
        /// Header rows are kept in the order they were added, and Build emits them after the
        /// optional bookmark row.
        /// </summary>
        private readonly List<List<string>> header = new List<List<string>>();
        private LocationRectangle locationRectangle;
        private bool addBookmarkLocation;
        private string bookMark;
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Starts at (0,0), and Build moves it 8 to the left in x when the popup opens to the left.
        /// </summary>
        private PdfPoint popupOffset = new PdfPoint(0, 0);
        private bool popupIsLeft;
        /// <summary>
        /// Starts out sized by the owner's column count, and the first SetExcelValue overload
        /// replaces it.
        /// </summary>
        internal ExportToJavascriptArray ExportToJavascriptArray { get; set; }

        public ExcelTableExport(IBoxExcelExport<TBuilder> builder)
        {
            ExportToJavascriptArray = new ExportToJavascriptArray(builder.ColumnSize());
            pdfBuilder = builder.PdfBuilder;
            this.builder = builder;
        }

        /// <summary>
        /// Set by either corner method and cleared at the end of Build. Build therefore draws
        /// nothing until a corner is chosen again.
        /// </summary>
        public bool IsAdded { get; set; }

        /// <summary>
        /// Choosing a corner is what turns the export on. The call returns the owner's builder,
        /// which ends this chain.
        /// </summary>
        public TBuilder LeftTopCorner()
        {
            IsAdded = true;
            locationRectangle = LocationRectangle.LeftTop;
            return builder.GetBuilder();
        }

        public TBuilder RightTopCorner()
        {
            IsAdded = true;
            locationRectangle = LocationRectangle.RightTop;
            return builder.GetBuilder();
        }

        public IExcelTableExport<TBuilder> PopupOffset(PdfPoint point)
        {
            popupOffset = point;
            return this;
        }

        public IExcelTableExport<TBuilder> PopupToLeft()
        {
            popupIsLeft = true;
            return this;
        }

        public IExcelTableExport<TBuilder> AddBookmarkLocation()
        {
            addBookmarkLocation = true;
            // The bookmark location is read now, when the chain is configured, not later when
            // Build runs.
            bookMark = Text.Sections.Sections.BookMarkTreeLocation();
            return this;
        }

        public IExcelTableExport<TBuilder> AddHeaderRow(string[] headerRow)
        {
            // The array overload copies its values into a new list.
            header.Add(headerRow.ToList());
            return this;
        }
        public IExcelTableExport<TBuilder> AddHeaderRow(List<string> headerRow)
        {
            // This overload stores the caller's list itself, so any later edits to that list show
            // up at Build.
            header.Add(headerRow);
            return this;
        }

        public void Build(PointBuilder<TBuilder> leftTopBuilder)
        {
            // Resolves the point builder to a location and passes it to the PdfPoint overload.
            Build(leftTopBuilder.GetLocation());
        }

        public void Build(PdfPoint leftTop)
        {
            // Nothing is drawn when the document settings have Excel export off or when no corner
            // was chosen.
            if (!pdfBuilder.Settings.GetAddExcel()) return;
            if (!IsAdded) return;
            // The icons go on a separate canvas, which takes over the owner's layer service when
            // the owner has a canvas that holds one.
            var canvasBuilder = new Canvas.CanvasBuilder(pdfBuilder);
            if (builder.Canvas?.LayerService != null)
            {
                canvasBuilder.LayerService = builder.Canvas.LayerService;
            }

            // For RightTop, x grows by the box width plus 8 * PointToMillimeter. After the
            // 1/PointToMillimeter scale on the next line, the extra amount is exactly 8, the width
            // of the icon path in OpenIcon. For example, a width W becomes W/PointToMillimeter +
            // 8.
            if (locationRectangle == LocationRectangle.RightTop)
            {
                leftTop.Add(builder.GetWidth() + 8 * Conversion.PointToMillimeter, 0);
            }

            var leftTopPoint = leftTop.Scale(1 / Conversion.PointToMillimeter);
            var xyCanvasLocation = canvasBuilder
                .CanvasLocation
                .RelativeToPage(leftTopPoint.X, leftTopPoint.Y)
                .RectanglePosition(LocationRectangle.RightTop);
            
            var headerList = new List<List<string>>
            {
            };
            // The bookmark row is a single cell and comes before the user's header rows.
            if (addBookmarkLocation)
            {
                headerList.Add(new List<string> {bookMark});
            }

            foreach (var h in header)
            {
                headerList.Add(h);
            }

            ExportToJavascriptArray.AddHeader(headerList);

            // Appending a new Guid gives every Build its own layer names. For example, owner layer
            // "A" yields "A<guid>", "A<guid>ExcelClose" and "A<guid>ExcelOpen".
            var layerName = builder.LayerName + System.Guid.NewGuid();
            var excelCloseLayerName = layerName + "ExcelClose";
            var excelOpenLayerName = layerName + "ExcelOpen";

            // All three layers get HideInLayers and DoNotPrintLayer. Only the close layer also
            // gets HideInView, so the green open icon is the one that shows first.
            xyCanvasLocation
                .Layer
                .Name(layerName)
                .HideInLayers()
                .DoNotPrintLayer()
                .Build();

            xyCanvasLocation
                .Layer
                .Name(excelCloseLayerName)
                .HideInLayers()
                .HideInView()
                .DoNotPrintLayer()
                .Build();

            xyCanvasLocation
                .Layer
                .Name(excelOpenLayerName)
                .HideInLayers()
                .DoNotPrintLayer()
                .Build();

            var openVisibleLayer = excelOpenLayerName;
            var closeVisibleLayer = excelCloseLayerName;


            // Each membership layer uses AllOn over an icon layer and the owner's layer, so an
            // icon is visible only while both layers are on. Turning the owner's layer off also
            // hides the icon.
            if (!string.IsNullOrEmpty(layerName))
            {
                openVisibleLayer = System.Guid.NewGuid().ToString();
                closeVisibleLayer = System.Guid.NewGuid().ToString();
                xyCanvasLocation
                    .Layer
                    .AddLayerMembership()
                    .Name(openVisibleLayer)
                    .AllOn()
                    .AddLayer(excelOpenLayerName)
                    .AddLayer(builder.LayerName)
                    .Build();

                xyCanvasLocation
                    .Layer
                    .AddLayerMembership()
                    .Name(closeVisibleLayer)
                    .AllOn()
                    .AddLayer(excelCloseLayerName)
                    .AddLayer(builder.LayerName)
                    .Build();
            }




            // The green icon carries the export action. Its state change turns the close layer on
            // and the open layer off, which swaps in the red icon.
            var exportToExcel = OpenIcon(xyCanvasLocation.AddShape())
                .AddToLayer(openVisibleLayer)
                .Fill(Color.DarkGreen)
                .Action.ToExcel();

            // When the popup opens leftwards, the offset also moves 8 to the left, the width of
            // the icon.
            if (popupIsLeft)
            {
                exportToExcel.PopupToLeft();
                popupOffset.Subtract(8, 0);
            }

            exportToExcel.PopupOffset(popupOffset);

            // The export receives the cell array as JavaScript text, together with the owner's
            // layer name and this build's base layer name.
            exportToExcel
                .ArrayToExport(this.ExportToJavascriptArray.ToJavascriptArray(), builder.LayerName, layerName)
                .Action.SetOcgState()
                .AddOnLayers(excelCloseLayerName)
                .AddOffLayers(excelOpenLayerName)
                .Build();

            // InsertionPoint(4, 4) is the centre of the 8 by 8 icon path, and the Excel glyph is
            // centred there.
            xyCanvasLocation
                .AddContent()
                .InsertionPoint(4, 4)
                .AddToLayer(openVisibleLayer)
                .VerticalAlignment(VerticalAlignment.Middle)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .Add(pdfBuilder
                    .Add
                    .Images()
                    .FontAwesomeSolid()
                    .FileExcelSolid()
                    .Color(Color.White)
                    .Build())
                .Build();

            // The red close icon sits at z-index 1, above the green one. Its state change reverses
            // the swap by turning the open layer back on, and then it runs the appended script.
            OpenIcon(xyCanvasLocation.AddShape())
                .AddToLayer(closeVisibleLayer)
                .Fill(Color.Red)
                .SetZIndex(1)
                .Action.SetOcgState()
                .AddOffLayers(excelCloseLayerName)
                .AddOnLayers(excelOpenLayerName)
                .Build()
                .Action.JavaScript()
                .Append("er();")
                .Build();

            // The cross glyph uses the close icon's layer and z-index, so it shows and hides
            // together with the red icon.
            xyCanvasLocation
                .AddContent()
                .InsertionPoint(4, 4)
                .AddToLayer(closeVisibleLayer)
                .SetZIndex(1)
                .VerticalAlignment(VerticalAlignment.Middle)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .Add(pdfBuilder
                    .Add
                    .Images()
                    .FontAwesomeSolid()
                    .Times()
                    .Color(Color.White)
                    .Build()
                ).Build();

            // After the canvas is built, IsAdded is cleared, so a second Build without a new
            // corner choice draws nothing.
            xyCanvasLocation.BuildDoNotRelease();
            IsAdded = false;
        }
        

        /// <summary>
        /// Returns the 8 by 8 icon outline. For RightTop, the path starts at (0,0), uses radius-1
        /// arcs around (7,1) and (7,7) to round both corners at x = 8, then draws a line to (0,8)
        /// and closes, leaving the left edge straight. LeftTop is the mirror image: it starts at
        /// (8,8) and rounds the corners around (1,7) and (1,1).
        /// </summary>
        private Canvas.Shape.IShapeStyleBuilder OpenIcon(Canvas.Shape.Path.IPathBuilder path)
        {
            if (locationRectangle == LocationRectangle.RightTop)
            {
                return path
                    .MoveTo(0, 0)// point A
                    .Arc().Center(7, 1).Radius(1).StartAngle(System.Math.PI / 2 * 3).EndAngle(2 * System.Math.PI) //arc AB
                    .Arc().Center(7, 7).Radius(1).StartAngle(0).EndAngle(System.Math.PI / 2) // arc BC
                    .LineTo(0,8) // line CD
                    .Close()
                    .Set();
            }

            return path
                .MoveTo(8, 8)
                .Arc().Center(1, 7).Radius(1).StartAngle(System.Math.PI / 2).EndAngle(System.Math.PI)
                .Arc().Center(1, 1).Radius(1).StartAngle(System.Math.PI).EndAngle(System.Math.PI / 2 * 3)
                .LineTo(8,0)
                .Close()
                .Set();
        }
        /// <summary>
        /// Replaces the whole array with one built from these values, discarding any cells added
        /// earlier. Header rows are still added at Build.
        /// </summary>
        public void SetExcelValue(string[,] overwriteValueInExcelExport)
        {
            ExportToJavascriptArray = new ExportToJavascriptArray(overwriteValueInExcelExport);
        }
        /// <summary>
        /// Adds a block of cells. It returns the result of ExportToJavascriptArray.Add for a single
        /// or uniform block, and 0 otherwise. Null entries are first replaced with empty strings
        /// inside the caller's own array.
        /// </summary>
        public int SetExcelValue(string[,] overwriteValueInExcelExport, int rowSpan, int columnSpan)
        {
            for (int i = 0; i < overwriteValueInExcelExport.GetLength(0); i++)
            {
                for (int j = 0; j < overwriteValueInExcelExport.GetLength(1); j++)
                {
                    if (overwriteValueInExcelExport[i, j] == null)
                    {
                        overwriteValueInExcelExport[i, j] = "";
                    }

                }
            }
            // A 1 by 1 array is added once, using the rowSpan and columnSpan that were passed in.
            if (overwriteValueInExcelExport.GetLength(0) == 1 && overwriteValueInExcelExport.GetLength(1) == 1)
            {
                return ExportToJavascriptArray.Add(rowSpan, columnSpan, overwriteValueInExcelExport[0, 0]);
            }

            // check if every value is the same
            var identical = true;
            // An array with a zero-length dimension is not 1 by 1, so reading [0, 0] here throws
            // IndexOutOfRangeException.
            var value = overwriteValueInExcelExport[0, 0];

            // The string != operator compares content. The break leaves only the inner loop, so
            // the outer loop keeps scanning, but identical stays false.
            for (int i = 0; i < overwriteValueInExcelExport.GetLength(0); i++)
            {
                for (int j = 0; j < overwriteValueInExcelExport.GetLength(1); j++)
                {
                    if (value != overwriteValueInExcelExport[i, j])
                    {
                        identical = false;
                        break;
                    }
                }
            }

            // A uniform block becomes one cell sized by the array's own dimensions, and rowSpan
            // and columnSpan are ignored. For example, a 2 by 3 array of "x" gives Add(2, 3, "x").
            if (identical)
            {
                return ExportToJavascriptArray.Add(overwriteValueInExcelExport.GetLength(0), overwriteValueInExcelExport.GetLength(1), value);
            }

            // Mixed values are added one at a time as 1 by 1 cells, row by row, and their results
            // are not returned.
            for (int i = 0; i < overwriteValueInExcelExport.GetLength(0); i++)
            {
                for (int j = 0; j < overwriteValueInExcelExport.GetLength(1); j++)
                {
                    ExportToJavascriptArray.Add(1, 1, overwriteValueInExcelExport[i, j]);
                }
            }

            return 0;
        }
    }
}
