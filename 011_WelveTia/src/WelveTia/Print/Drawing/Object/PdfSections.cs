/*
 * Renders each combined section-material group as a 6 by 6 image, stored in the PDF builder under
 * the group's combined Guid. For every group, a new canvas at the page origin receives the
 * geometry of each section, coloured by its material type. The print time estimation starts one
 * iteration per group and is finished after the loop.
 */
using System.Linq;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.SectionMaterial;
using Domain.UnitOfWork;
using FluentPDF.File;
using WelveTia.Print.Dialog;
using WelveTia.Print.Element;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfSections
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly PdfCanvasGeometry pdfCanvasGeometry;
        private readonly IPdfBuilder pdfBuilder;

        public PdfSections(IUnitOfWork unitOfWork, IPrintTimeEstimation printTimeEstimation, IPdfBuilder pdfBuilder,
            PdfCanvasGeometry pdfCanvasGeometry)
        {
            this.unitOfWork = unitOfWork;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfBuilder = pdfBuilder;
            this.pdfCanvasGeometry = pdfCanvasGeometry;
        }

        public void AddCrossSectionsAsImagesToPdf()
        {
            foreach (var sectionMaterialDtos in unitOfWork.SectionMaterialRepository.GetAllSectionMaterials())
            {
                // ToList lets the group be walked and then read again with First. An empty group
                // would make First throw.
                var sectionMaterials = sectionMaterialDtos.ToList();
                printTimeEstimation.CrossSections().StartIteration();

                var imageCanvasBuilderFacade =
                    pdfBuilder.Add.Canvas()
                        .RelativeToPage(0, 0)
                        .LeftBottom();

                foreach (var sectionMaterial in sectionMaterials)
                {
                    var section = unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid);
                    var material = unitOfWork.MaterialRepository.Get(sectionMaterial.MaterialGuid);

                    // A deep copy of the section geometry is passed, so drawing does not work on
                    // the geometry object held by the repository.
                    pdfCanvasGeometry.Geometry(
                        imageCanvasBuilderFacade.AddShape(), section.Geometry.DeepCopy(), PdfMaterial.Color(material.MaterialType), 1);
                }

                // Scaling to 6 by 6 happens at build, and all sections in the group share one
                // image.
                imageCanvasBuilderFacade.Scaling().ScaleToSizeAtBuild(6, 6).Build().StoreAsImage(sectionMaterials.First().CombinedSectionMaterialGuid.ToString());
            }

            printTimeEstimation.CrossSections().Finish();
        }
    }
}
