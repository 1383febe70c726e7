/*
 * Draws a single shell element onto the PDF canvas that is currently being continued, with a
 * colour and a tooltip of element information. Physical cover marks are read as slab marks to get
 * their material colour and slab tooltip. Other cover marks stay dark grey and get a fictitious
 * shell tooltip. Panel marks use the slab tooltip in every case. RebarAnchorage and AddBars pass
 * straight through to their canvas drawers with fixed flags.
 */
using FluentPDF.File;
using FluentPDF.Enum;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.Element;
using Domain.Services.Element;
using Domain.Models.Dimension.Mark.Covers;
using PREFAB.Print.Drawing.Object;
using Domain.UnitOfWork;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Fictitious;

namespace WelveTia.Print.SingleElement.Shell
{
    public class PdfSingleElement
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfCanvasBars pdfCanvasBars;
        private readonly PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage;
        private readonly PdfShellInformationText pdfShellInformationText;
        private readonly PdfCanvasGeometry pdfCanvasGeometry;

        public PdfSingleElement(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, PdfCanvasBars pdfCanvasBars,
            PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage, PdfShellInformationText pdfShellInformationText,
            PdfCanvasGeometry pdfCanvasGeometry)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.pdfCanvasBars = pdfCanvasBars;
            this.pdfCanvasRebarAnchorage = pdfCanvasRebarAnchorage;
            this.pdfShellInformationText = pdfShellInformationText;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
        }

        public void Print(IElementDefinition<ICoverMark> shell)
        {
            // Dark grey is the colour for marks that are not physical, since only physical marks
            // have a material to look up.
            Color pdfColor = Color.DarkGray;
            if (shell.Mark.IsPhysical()) {
                // The mark's material is looked up in the repository, and its material type is
                // mapped to a PDF colour.
                pdfColor = PdfMaterial.Color(this.unitOfWork.MaterialRepository.Get(shell.CastElementDefinition<ISlabMark>().Mark.Material).MaterialType);
            }

            // The physical check is repeated so that the tooltip matches the mark's real kind:
            // slab data for physical marks and fictitious shell data for the rest.
            if (shell.Mark.IsPhysical()) {
                this.pdfCanvasGeometry.DrawPlaneElements(this.pdfBuilder.ContinueCanvas(), shell, pdfColor, null,
                    this.pdfShellInformationText.ShellInformationToolTip(shell.CastElementDefinition<ISlabMark>(), System.Guid.Empty));
            }
            else {
                // Non-physical cover marks are drawn with the default dark grey and the fictitious
                // shell tooltip.
                this.pdfCanvasGeometry.DrawPlaneElements(this.pdfBuilder.ContinueCanvas(), shell, pdfColor, null,
                    this.pdfShellInformationText.FictitiousShellInformationToolTip(shell.CastElementDefinition<IFictitiousShellMark>(), System.Guid.Empty));
            }
        }

        public void Print(IElementDefinition<IPanelMark> shell)
        {
            Color pdfColor = Color.DarkGray;
            if (shell.Mark.IsPhysical()) {
                // Panels are coloured the same way as covers: by material when physical, dark grey
                // otherwise.
                pdfColor = PdfMaterial.Color(this.unitOfWork.MaterialRepository.Get(shell.CastElementDefinition<ISlabMark>().Mark.Material).MaterialType);
            }
            // Unlike the cover overload, this draw has no branch, so every panel is cast to the
            // slab view for its tooltip.
            this.pdfCanvasGeometry.DrawPlaneElements(this.pdfBuilder.ContinueCanvas(), shell, pdfColor, null,
                this.pdfShellInformationText.ShellInformationToolTip(shell.CastElementDefinition<ISlabMark>(), System.Guid.Empty));
        }

        public void RebarAnchorage()
        {
            this.pdfCanvasRebarAnchorage.CreateRebarAnchorages(true);
        }

        public void AddBars()
        {
            // All three flags are passed as true, so bar drawing runs with every option these
            // flags control turned on.
            this.pdfCanvasBars.CreateBars(true, true, true);
        }
    }
}
