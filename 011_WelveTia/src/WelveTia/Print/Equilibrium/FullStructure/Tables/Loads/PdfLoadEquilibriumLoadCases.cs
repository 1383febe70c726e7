/*
 * Writes the characteristic load cases to the PDF by collecting point, line and surface loads from
 * the unit of work and grouping them by load case. Each load case that has loads gets a new A3
 * landscape page, a subsection named after the case, and then point, line and surface tables in
 * that order. The chapter heading is written only before the first such page. A fresh page is
 * started between tables whenever the cursor position reads below 70.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.UnitOfWork;

using FluentPDF.Enum;
using FluentPDF.File;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables.Loads {
    public class PdfLoadEquilibriumLoadCases {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        private readonly PointLoadEquilibriumTable pointLoadEquilibriumTable;
        private readonly LineLoadEquilibriumTable lineLoadEquilibriumTable;
        private readonly SurfaceLoadEquilibriumTable surfaceLoadEquilibriumTable;

        public PdfLoadEquilibriumLoadCases(IPdfBuilder pdfBuilder,
                                           IUnitOfWork unitOfWork,
                                           PointLoadEquilibriumTable pointLoadEquilibriumTable,
                                           LineLoadEquilibriumTable lineLoadEquilibriumTable,
                                           SurfaceLoadEquilibriumTable surfaceLoadEquilibriumTable) {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pointLoadEquilibriumTable = pointLoadEquilibriumTable;
            this.lineLoadEquilibriumTable = lineLoadEquilibriumTable;
            this.surfaceLoadEquilibriumTable = surfaceLoadEquilibriumTable;
        }

        /// <summary>
        /// Cover point and line loads are merged with the ordinary ones, so both appear in the same
        /// tables for a load case.
        /// </summary>
        public void CreateLoadCases() {
            var pointLoads = unitOfWork.PointLoadRepository.GetAll().ToList();
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetAll());

            var lineLoads = unitOfWork.LineLoadRepository.GetAll().ToList();
            lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetAll());

            var surfaceLoads = unitOfWork.SurfaceLoadRepository.GetAll().ToList();

            if (!lineLoads.Any() && !pointLoads.Any() && !surfaceLoads.Any())
                return;

            // Make sure we get all load cases from all types ...
            var totalLoadCases = new List<Guid>(lineLoads.Select(x => x.LoadCaseGuid));
            totalLoadCases.AddRange(pointLoads.Select(x => x.LoadCaseGuid));
            totalLoadCases.AddRange(surfaceLoads.Select(x => x.LoadCaseGuid));
            // The set removes duplicate GUIDs so each load case is handled once. For example, a
            // case used by three line loads and two point loads yields five GUIDs but only one
            // page group.
            var uniqueLoadCases = new HashSet<Guid>(totalLoadCases);

            // False until the chapter heading has been written, so the Section1 heading appears only
            // once, on the first page that has loads.
            bool headingWritten = false;
            foreach (var loadCaseGuid in uniqueLoadCases) {
                var specificPointLoads = pointLoads.Where(x => x.LoadCaseGuid == loadCaseGuid).ToList();
                var specificLineLoads = lineLoads.Where(x => x.LoadCaseGuid == loadCaseGuid).ToList();
                // Only surface loads that are assigned to an element with no matching cover are
                // kept, so loads on covers never appear. The repository is queried once per
                // surface load for each load case. Because of this filter, a case whose only
                // surface loads sit on covers is in the set but fails the check below and gets no
                // page.
                var specificSurfaceLoads = surfaceLoads.Where(x => x.AssignedToElementGuid != Guid.Empty)
                                                       .Where(surfaceLoad => unitOfWork.CoverRepository.Get(surfaceLoad.AssignedToElementGuid) == null)
                                                       .ToList()
                                                       .Where(x => x.LoadCaseGuid == loadCaseGuid)
                                                       .ToList();

                // Load cases that are left with nothing after filtering are skipped. This stops an
                // empty page and heading from being emitted.
                if (specificPointLoads.Any() || specificLineLoads.Any() || specificSurfaceLoads.Any()) {
                    // Each load case starts on its own page, so the first case's page comes before
                    // the one-time chapter heading.
                    pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsLandScape();
                    if (!headingWritten) {
                        pdfBuilder.Add.Section(SectionType.Section)
                                  .Append(mechanicsLanguage.Characteristic.UppercaseFirst() + " " + mechanicsLanguage.LoadCase)
                                  .ReferenceForThis("CharacteristicLoadCases")
                                  .AddToDocumentHere();
                        headingWritten = true;
                    }

                    // A missing load case name falls back to an empty subsection title rather than
                    // passing null to Append.
                    pdfBuilder.Add.Section(SectionType.SubSection)
                              .Append(unitOfWork.LoadCaseRepository.Get(loadCaseGuid).Name ?? "")
                              .AddToDocumentHere();

                    pointLoadEquilibriumTable.AddToDocumentHere(specificPointLoads);
                    // Checked after each of the first two tables, so the next table starts on a
                    // new page when little room is left.
                    if (pdfBuilder.Get.YCursorPositionPage() < 70) {
                        pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsLandScape();
                    }

                    lineLoadEquilibriumTable.AddToDocumentHere(specificLineLoads);
                    if (pdfBuilder.Get.YCursorPositionPage() < 70) {
                        pdfBuilder.Add.Page().NewPage(PaperSize.A3).IsLandScape();
                    }

                    // No check follows the last table, because the next load case always opens a
                    // new page anyway.
                    surfaceLoadEquilibriumTable.AddToDocumentHere(specificSurfaceLoads);
                }
            }
        }
    }
}
