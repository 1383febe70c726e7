/*
 * Adds the reaction tables at the current position, then opens a new page sized to the elevation
 * canvas and builds the canvas onto it.
 */
using Common.Geometry;
using FluentPDF.Canvas;
using FluentPDF.Common.Size;
using FluentPDF.File;
using WelveTia.Print.Tables;
using Domain.Models;
using Domain.Services.Element;
using Domain.Services.Geometry;

namespace WelveTia.Print.StoreyReactionInformation
{
    public class PdfElevationReactionPageScale : IPdfElevationReactions
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfReactionTable pdfReactionTable;

        public PdfElevationReactionPageScale(IPdfBuilder pdfBuilder, PdfReactionTable pdfReactionTable)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfReactionTable = pdfReactionTable;
        }

        public void CreatePage(ICanvasBuilderFacade canvas)
        {
            pdfReactionTable.CreateTables();
            // The canvas is measured before Build. Its size sets the new page's dimensions
            // excluding margins, with 1 unit added to the height.
            var canvaSizes = canvas.GetCurrentCanvasSize(true);
            pdfBuilder.Add.Page()
                .OtherPageSize()
                .WidthExcludingMargin(canvaSizes.X)
                .HeightExcludingMargin(canvaSizes.Y + 1);
            // Built only after the page is added, so the drawing lands on that page.
            canvas.Build();
        }
    }
}
