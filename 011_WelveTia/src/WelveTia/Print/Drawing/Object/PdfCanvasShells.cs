/*
 * Draws the selection's shells onto the continued PDF canvas. Physical shells are filled with
 * their material's color and fictitious shells with light gray, and each gets a tooltip from
 * PdfShellInformationText. The z-index is set on the injected PdfCanvasGeometry before anything is
 * drawn. When there are no FEM marks, neither the walls layer nor any shell is drawn.
 */
using System.Linq;
using Common.ExtensionMethods;
using Domain.Language.ElementTypes;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Element;
using PREFAB.Print.Drawing.Elevation;

namespace WelveTia.Print.Drawing.Object {
    public class PdfCanvasShells {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfShellInformationText pdfShellInformationText;
        private readonly ElevationLayeringService elevationLayeringService;
        private readonly PdfCanvasGeometry pdfCanvasGeometry;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();

        public PdfCanvasShells(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, PdfShellInformationText pdfShellInformationText, ElevationLayeringService elevationLayeringService, PdfCanvasGeometry pdfCanvasGeometry) {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfShellInformationText = pdfShellInformationText;
            this.elevationLayeringService = elevationLayeringService;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
        }

        public void Create() {
            var canvas = pdfBuilder.ContinueCanvas();
            // Set before the early return, so the geometry object keeps the shells z-index even
            // when nothing is drawn.
            pdfCanvasGeometry.ZIndex = elevationLayeringService.ShellsZIndex;
            // The check looks at FEM marks, while drawing iterates physical marks and fictitious
            // shells.
            if (!buildingSelector.Shells().GetFEMMarks().Any()) {
                return;
            }
            canvas.Layer.Name(elementTypesLanguage.Walls.UppercaseFirst()).HideInLayers().Build();
            foreach (var physicalShell in buildingSelector.Shells().GetPhysicalMarks()) {
                Color fillColor = PdfMaterial.Color(unitOfWork.MaterialRepository.Get(physicalShell.Mark.Material).MaterialType);
                string name = elementTypesLanguage.Walls;
                // Profiled plates are cast to a panel mark definition so they go through the panel
                // form of DrawPlaneElements; every other type is drawn as a plain shell.
                if (physicalShell.Mark.Type == Domain.DataTransferObject.Enums.ElementType.ProfiledPlate) {
                    pdfCanvasGeometry.DrawPlaneElements(canvas, physicalShell.CastElementDefinition<Domain.Models.Dimension.Mark.Panels.IPanelMark>(), fillColor, name.UppercaseFirst(), pdfShellInformationText.ShellInformationToolTip(physicalShell));
                } else {
                    pdfCanvasGeometry.DrawPlaneElements(canvas, physicalShell, fillColor, name.UppercaseFirst(), pdfShellInformationText.ShellInformationToolTip(physicalShell));
                }
            }

            foreach (var fictitiousShell in buildingSelector.Shells().GetFictitiousShells()) {
                // Only in this loop is the canvas returned by DrawPlaneElements kept for the next
                // call.
                canvas = pdfCanvasGeometry.DrawPlaneElements(canvas, fictitiousShell, Color.LightGray, elementTypesLanguage.Walls.UppercaseFirst(), pdfShellInformationText.FictitiousShellInformationToolTip(fictitiousShell));
            }
        }

    }
}
