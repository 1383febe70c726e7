/*
 * Builds the loads chapter for the selected load combination. The steps are: the chapter page, a
 * storey canvas, the plane drawing filtered to that combination's loads, a header placed on the
 * canvas, and finally the page layout, which is handed to an IPdfStoreyPlaneLoads implementation.
 * The order in Create matters. The canvas must exist before the header is added through
 * ContinueCanvas, and the layouts shown call canvas.Build inside their Create, so the header has
 * to be in place before that. The header's parts are tied together by the "loadsHeader" build
 * reference.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using FluentPDF.File;
using WelveTia.Print.Drawing.Elevation;
using WelveTia.Print.Enums;
using PREFAB.Print.LoadInformation;

namespace WelveTia.Print.LoadInformation
{
    public class PdfStoreyPlaneLoads
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfStoreyPlaneLoads pdfStoreyPlaneLoads;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly LoadCombinationChapterPage loadCombinationChapterPage;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfStoreyPlaneLoads(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IPdfStoreyPlaneLoads pdfStoreyPlaneLoads, PdfCanvasElevation pdfCanvasElevation, LoadCombinationChapterPage loadCombinationChapterPage)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfStoreyPlaneLoads = pdfStoreyPlaneLoads;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.loadCombinationChapterPage = loadCombinationChapterPage;
        }

        public void Create()
        {
            loadCombinationChapterPage.Build();
            pdfCanvasElevation.CreateStoreyCanvas();
            // Only objects of the Loads chapter for the currently selected combination are shown.
            // The returned facade is what the layout implementation later sizes and builds.
            var canvasBuilderFacade = pdfCanvasElevation.CreatePlane(new ShowObjects(ChapterEnum.Loads, buildingSelector.Loads.Get.LoadCombination().Guid));
            AddLoadHeader();
            pdfStoreyPlaneLoads.Create(canvasBuilderFacade);
        }

        private void AddLoadHeader()
        {
			// Full-size format shifts the header by -250 horizontally and adds no vertical
			// padding; other formats use no horizontal shift and 10 units vertically.
			var padding = unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat ? -250 : 0;
	        var padingBottomTop = unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat ? 0 : 10;

	        // The section title is registered as "loadsHeader" so later elements can anchor to it.
	        // It has no section number and is excluded from global scaling, so its size does not
	        // follow the drawing scale.
	        pdfBuilder
		        .ContinueCanvas()
		        .AddSection()
		        .SectionType(SectionType.SubSection)
		        .InsertionPoint().RelativeToCanvas()
		        .Offset(padding, padingBottomTop)
				.RectanglePosition(LocationRectangle.RightTop)
		        .Append(mechanicsLanguage.External.UppercaseFirst() + " " + mechanicsLanguage.Loads)
		        .SetBuildReference("loadsHeader")
		        .RemoveSectionNumber(true)
		        .Scaling.ExcludeFromGlobalScaling()
		        .Build();
           
			// The combination's name sits 5 units to the right of the title's right-middle point,
			// styled like the subsection so it reads as part of the title.
			pdfBuilder
				.ContinueCanvas()
				.AddText()
				.InsertionPoint().RelativeToBuildReference("loadsHeader")
				.Offset(5, 0)
		        .RectanglePosition(LocationRectangle.RightMiddle)
				.Append(buildingSelector.Loads.Get.LoadCombination().NameId())
		        .StyleAsSectionType(SectionType.SubSection)
		        .Scaling.ExcludeFromGlobalScaling()
		        .VerticalAlignment(VerticalAlignment.Middle)
				.Build();

			// Moves the canvas drawing position back to the title's left-top corner once the
			// header is finished.
			pdfBuilder
				.ContinueCanvas()
				.AddShape()
				.MoveTo()
				.RelativeToBuildReference("loadsHeader")
				.RectanglePosition(LocationRectangle.LeftTop)
				.Build();
        }
    }
}
