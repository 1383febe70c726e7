/*
 * Writes a table heading as an unnumbered subsection on a named layer. In A4 print format it first
 * makes sure there is a landscape page with room for the heading. It then opens a new canvas, so
 * the heading and the table that follows it sit in that canvas. In every format the heading is
 * placed 10 units below the last element, anchored at its top-left corner.
 */
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Enum;
using FluentPDF.File;

namespace PREFAB.Print.Tables.Loads
{
    public class PdfCanvasTableHeader
    {
        private readonly IUnitOfWork unitOfWork;

        private readonly IPdfBuilder pdfBuilder;


        public PdfCanvasTableHeader(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
        }

        public void AddHeader(string header, string layerName)
        {
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                // A new landscape A4 page is started when less than 50 units of height remain, or
                // when the current page is portrait (width smaller than height), even if a
                // portrait page still has room.
                if (pdfBuilder.Get.GetRemainingEffectivePaperArea().Y < 50 ||
                    pdfBuilder.Get.GetPageSize().X < pdfBuilder.Get.GetPageSize().Y)
                {
                    pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A4).IsLandScape();
                }

                // Opens a canvas at the current position that holds only an empty shape at its
                // origin; the section added below continues this canvas.
                pdfBuilder.Add.Canvas().HereAt(0).AddShape().MoveTo(0, 0).Build();
            }
            
            // In full-size format none of the page handling above runs, and the heading goes into
            // whatever canvas is already current.
            pdfBuilder.ContinueCanvas().AddSection().SectionType(FluentPDF.Enum.SectionType.SubSection).InsertionPoint().RelativeToLast().Offset(0, -10).RectanglePosition(LocationRectangle.LeftTop).Append(header).VerticalAlignment(VerticalAlignment.Bottom).AddToLayer(layerName).RemoveSectionNumberAndBookmark(true).Build();
        }
    }
}
