/*
 * Adds a section heading for the currently selected building location to the PDF. The heading
 * reads the grid line name when the location lies on a grid line, and a generic elevation label
 * otherwise. The heading is registered under the selected plane's reference, which
 * GetSectionReference also returns, so both use the same key.
 */
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Domain.Services.Selector;
using FluentPDF.File;
using FluentPDF.Enum;
using Domain.Models.Dimension.Axis;

namespace WelveTia.Print.Sections
{
    public class PdfElevationSection : IPdfSection
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        public PdfElevationSection(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
        }
        public void AddToDocument()
        {
            IGridLine grid = this.buildingSelector.Location.Get.IsOnGridLine();
            // The language strings are capitalised; a grid line label gets the line's name after a
            // space, for example "Gridline A".
            string reference = grid == null ? $"{this.architectureLanguage.Elevation.UppercaseFirst()}" : $"{this.architectureLanguage.GridLine.UppercaseFirst()} {grid.GetGridLineName()}";
            // The reference attached here must match GetSectionReference, because both read the
            // same plane reference.
            this.pdfBuilder.Add.Section(SectionType.Section).Append(reference).ReferenceForThis(this.buildingSelector.Reference.Plane()).AddToDocumentHere();
        }

        public string GetSectionReference()
        {
            return this.buildingSelector.Reference.Plane();
        }
    }
}
