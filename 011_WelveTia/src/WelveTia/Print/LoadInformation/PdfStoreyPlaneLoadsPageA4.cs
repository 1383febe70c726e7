/*
 * Lays out the loads chapter on a page scaled to the drawing. It places and builds the canvas,
 * then, only in A4 print format, opens a fresh A4 page before writing the load tables. Any other
 * format writes the tables straight after the drawing.
 */
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Canvas;
using FluentPDF.File;
using WelveTia.Print.Page;
using PREFAB.Print.Tables.Loads;

namespace WelveTia.Print.LoadInformation
{
    public class PdfStoreyPlaneLoadsPageA4 : IPdfStoreyPlaneLoads
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly AddDrawingPdfPage addDrawingPdfPage;
        private readonly PdfLoadTables pdfLoadTables;

        public PdfStoreyPlaneLoadsPageA4(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, AddDrawingPdfPage addDrawingPdfPage, PdfLoadTables pdfLoadTables)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.addDrawingPdfPage = addDrawingPdfPage;
            this.pdfLoadTables = pdfLoadTables;
        }
        
        public void Create(ICanvasBuilderFacade canvas)
        {
            // The scaled page has to exist before canvas.Build so that the drawing is placed on
            // it.
            addDrawingPdfPage.CreateScaledPage(canvas);
            canvas.Build();
            
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
	            var pageFluentBuilder = pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A4);
	            // The orientation depends only on whether the selected combination has point
	            // loads: portrait if any exist, landscape if none do.
	            if (buildingSelector.Loads.Get.PointLoads().Any())
	            {
		            pageFluentBuilder.IsPortrait();
	            }
	            else
	            {
		            pageFluentBuilder.IsLandScape();
	            }
            }
            
            // Runs for every print format, after the optional new page, so in A4 the tables start
            // on that page.
            pdfLoadTables.CreateTables(true);
        }
    }
}
