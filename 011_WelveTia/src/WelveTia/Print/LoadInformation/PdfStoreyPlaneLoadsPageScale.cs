/*
 * Alternative layout that sizes a custom page to the drawing. It writes the load tables first,
 * then adds a page whose area inside the margins matches the current canvas size, with one unit of
 * extra height. The canvas is built last, onto that page.
 */
using FluentPDF.Canvas;
using FluentPDF.File;
using PREFAB.Print.Tables.Loads;

namespace WelveTia.Print.LoadInformation
{
    public class PdfStoreyPlaneLoadsPageScale : IPdfStoreyPlaneLoads
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfLoadTables pdfLoadTables;

        public PdfStoreyPlaneLoadsPageScale(IPdfBuilder pdfBuilder, PdfLoadTables pdfLoadTables)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfLoadTables = pdfLoadTables;
        }

        public void Create(ICanvasBuilderFacade canvas)
        {
	        pdfLoadTables.CreateTables(true);
	        var canvasSize = canvas.GetCurrentCanvasSize(true);
	        pdfBuilder.Add.Page()
		        .OtherPageSize()
		        .WidthExcludingMargin(canvasSize.X)
		        .HeightExcludingMargin(canvasSize.Y + 1);
            canvas.Build();
        }
    }
}
