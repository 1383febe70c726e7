/*
 * Writes one chapter page for the load combination and plane currently chosen in the building
 * selector. The page is portrait A4 and gets a section heading for the combination type, a
 * subsection for the combination, a type line and a table of the combination's load cases. Build
 * is called repeatedly on the same instance. It remembers the last plane and the type sections
 * already printed for it, so each type heading appears once per plane. The subsection is
 * referenced by plane plus combination Guid and links to the combination Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.Language.LoadCombinations;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using WelveTia.Print.LoadInformation.LoadCase;
using WelveTia.Services.EnumConverters.Loads;
using PREFAB.Print.LoadInformation.LoadCase;
using PREFAB.Print.LoadInformation.LoadCombination;

namespace PREFAB.Print.LoadInformation
{
    public class LoadCombinationChapterPage
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly LoadCasePdfTable loadCasePdfTable;
        private readonly IUnitOfWork unitOfWork;
        private readonly LoadCombinationPdfTable loadCombinationPdfTable;

        private readonly LoadCombinationsLanguage loadCombinationsLanguage = new LoadCombinationsLanguage();
        private readonly LoadCombinationStringConverter loadCombinationStringConverter = new LoadCombinationStringConverter();

        /// <summary>
        /// Type sections already written for prevElevationGuid; cleared whenever the plane changes.
        /// </summary>
        private readonly List<LoadCombinationType> printedLoadCombinationSections = new List<LoadCombinationType>();
        private Guid prevElevationGuid = Guid.Empty;

        public LoadCombinationChapterPage(
            IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            LoadCasePdfTable loadCasePdfTable,
            IUnitOfWork unitOfWork,
            LoadCombinationPdfTable loadCombinationPdfTable
        )
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.loadCasePdfTable = loadCasePdfTable;
            this.unitOfWork = unitOfWork;
            this.loadCombinationPdfTable = loadCombinationPdfTable;
        }

        public void Build()
        {
            var loadCombination = buildingSelector.Loads.Get.LoadCombination();
            var loadCombinationGuid = loadCombination.Guid;
            var elevationGuid = buildingSelector.Location.Get.Plane().ToGuid();
            // Joining both Guids keeps the reference distinct when the same combination is printed
            // for several planes.
            var referenceForThis = $"{elevationGuid}{loadCombinationGuid}";
            var loadCombinationName = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).NameId();

            pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A4).IsPortrait();

            // Example: two Build calls for Ultimate combinations on plane A write one Ultimate
            // section; a call for plane B clears the list, so Ultimate is written again there.
            if (prevElevationGuid != elevationGuid)
            {
                prevElevationGuid = elevationGuid;
                printedLoadCombinationSections.Clear();
            }

            if (!printedLoadCombinationSections.Contains(loadCombination.LoadCombinationType))
            {
                // The section reference joins the plane Guid with the type name, so each plane's
                // type section can be told apart.
                pdfBuilder.Add.Section(FluentPDF.Enum.SectionType.Section)
                    .Append(loadCombinationStringConverter
                        .GetLoadCombinationTypeName(loadCombination.LoadCombinationType))
                    .ReferenceForThis($"{elevationGuid}{loadCombination.LoadCombinationType}")
                    .AddToDocumentHere();

                printedLoadCombinationSections.Add(loadCombination.LoadCombinationType);
            }

            // Links to the combination Guid, which LoadCombinationPdfTable sets as the reference
            // target on each combination's name cell.
            pdfBuilder.Add.Section(FluentPDF.Enum.SectionType.SubSection)
                .Append(loadCombinationName)
                .ReferenceForThis(referenceForThis)
                .Action.ReferenceTo(loadCombinationGuid.ToString()).AddToDocumentHere();

            pdfBuilder.Add.Text(loadCombinationsLanguage.LoadCombinationType+ ": " + loadCombinationPdfTable.LoadCombinationType(loadCombination.LoadCombinationType)).AddToDocumentHere();
            LoadCaseInfo(loadCombinationGuid);
        }

        private void LoadCaseInfo(Guid loadCombinationGuid)
        {
            // Gets a separate table builder, whereas LoadCombinationPdfTable makes the load case
            // table share its own builder.
            var tableBuilder = pdfBuilder.Add.Table();
            var context = new LoadCaseTableContext()
            {
                TableBuilder = tableBuilder,
                Rows = unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid).ToList()
            };

            loadCasePdfTable.SetAlignment(FluentPDF.Enum.HorizontalAlignment.Center).AddToDocumentHere(context);
        }
    }
}
