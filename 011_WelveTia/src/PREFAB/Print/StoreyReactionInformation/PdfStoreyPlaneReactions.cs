/*
 * Builds the reactions page for a storey plan in the PDF. Create first makes the storey canvas. It
 * then draws the plane with the objects for the Reactions chapter and the current load
 * combination, adds a header to the canvas that is still open, and finally passes the plane's
 * canvas builder to the elevation reactions page. The header is a section title with the load
 * combination's name beside it. Both are placed through a build reference shared by three builder
 * calls.
 */
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using FluentPDF.File;
using WelveTia.Print.Drawing.Elevation;
using WelveTia.Print.Enums;
using WelveTia.Print.StoreyReactionInformation;
using static Common.ExtensionMethods.ExtensionMethods;

namespace PREFAB.Print.StoreyReactionInformation
{
    public class PdfStoreyPlaneReactions
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfElevationReactions pdfElevationReactions;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfStoreyPlaneReactions(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IPdfElevationReactions pdfElevationReactions, PdfCanvasElevation pdfCanvasElevation, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfElevationReactions = pdfElevationReactions;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.unitOfWork = unitOfWork;
        }

        public void Create()
        {
            pdfCanvasElevation.CreateStoreyCanvas();
            // The plane is filtered by the Reactions chapter and the Guid of the selected load
            // combination. The header later prints that same combination's NameId, so the label
            // matches the reactions drawn.
            var canvasBuilder = pdfCanvasElevation.CreatePlane(new ShowObjects(ChapterEnum.Reactions, buildingSelector.Loads.Get.LoadCombination().Guid));
            // The header continues the canvas created above. It therefore runs after the plane is
            // set up and before CreatePage takes the canvas builder.
            CreateHeader();
            pdfElevationReactions.CreatePage(canvasBuilder);
        }

        private void CreateHeader()
        {
            // The offsets depend on the print format. In FullSizeFormat the header moves 250 left
            // with no vertical shift (-250, 0). In any other format it keeps x and moves 10 on y
            // (0, 10). GetPrintFormat is read once for each axis.
            var moveX = unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat ? -250 : 0;
            var moveY = unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat ? 0 : 10;

            // The section is registered as "reactionsHeader", and the text and shape below
            // position themselves relative to that name. If it is renamed here, all three calls
            // must change together.
            pdfBuilder.ContinueCanvas()
                      .AddSection()
                      .SectionType(SectionType.Section)
                      .InsertionPoint().RelativeToCanvas()
                      .Offset(moveX, moveY)
                      .RectanglePosition(LocationRectangle.LeftBottom)
                      .Append(mechanicsLanguage.Reactions.UppercaseFirst())
                      .SetBuildReference("reactionsHeader")
                      .RemoveSectionNumber()
                      .Scaling.ExcludeFromGlobalScaling()
                      .Build();
            // Places the load combination name 5 units along x from the header reference,
            // bottom-aligned and styled like a section, so it reads as part of the title.
            pdfBuilder.ContinueCanvas()
                      .AddText()
                      .InsertionPoint().RelativeToBuildReference("reactionsHeader")
                      .Offset(5, 0)
                      .RectanglePosition(LocationRectangle.RightBottom)
                      .Append(buildingSelector.Loads.Get.LoadCombination().NameId())
                      .StyleAsSectionType(SectionType.Section)
                      .Scaling.ExcludeFromGlobalScaling()
                      .VerticalAlignment(VerticalAlignment.Bottom)
                      .Build();
            // Ends the header by moving the drawing position to the left-top corner of the
            // header's reference.
            pdfBuilder.ContinueCanvas()
                      .AddShape()
                      .MoveTo().RelativeToBuildReference("reactionsHeader")
                      .RectanglePosition(LocationRectangle.LeftTop)
                      .Build();
        }
    }
}
