/*
 * Writes a bar design report for chosen element GUIDs into a PDF. The constructor sets a default
 * file path in the temp directory, and SetPath may replace it. PrintBarDesignReport picks the
 * matching beam, column and fictitious bar elements, hands them to the report printer and then
 * closes the PDF builder.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Domain.File.IO;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.Services.Print.Bars;
using Common.ExtensionMethods;
using Common.Interfaces.Document;
using Domain.DataTransferObject.Enums;
using Fluent;
using FluentPDF.File;

namespace WelveTia.Print.Drawing.Bar
{
    public class PrintBars : IPrintBars, IPathBuilder<IPrintBars>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Defaults to the temp directory plus a new GUID with a .pdf extension, so each instance
        /// writes to its own file unless SetPath is called.
        /// </summary>
        private string filePath;
        private readonly PrintBarDesignReport printBarDesignReport;

        public PrintBars(IElementJoinedMarkService elementJoinedMarkService, IFileLocations fileLocations, IPdfBuilder pdfBuilder, PrintBarDesignReport printBarDesignReport)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.pdfBuilder = pdfBuilder;
            this.printBarDesignReport = printBarDesignReport;

            filePath = string.Format("{0}\\{1}.pdf", fileLocations.TempDirectory, System.Guid.NewGuid());
        }

        /// <summary>
        /// This path replaces the default one and is given to the PDF builder. It returns this so calls can be chained.
        /// </summary>
        public IPrintBars SetPath(string inputFilePath)
        {
            filePath = inputFilePath;
            pdfBuilder.Path(filePath);
            return this;
        }

        public void PrintBarDesignReport(IEnumerable<Guid> elementGuids)
        {
            // The inner join on element GUID keeps only elements whose GUID is in elementGuids,
            // once per match: GUIDs [a, a] with an element a yield that element twice, and a GUID
            // with no element adds nothing.
            var beams = elementJoinedMarkService.GetBeamColumnElements()
                .Join(elementGuids, element=>element.Element.Guid, guid=>guid, (elementDefinition, mark) => elementDefinition).ToList();
            // Beams and columns come from one query; the report separates them again by mark type.
            var fictitiousBars = elementJoinedMarkService.GetFictitiousBarElements()
                .Join(elementGuids, element=>element.Element.Guid, guid=>guid, (elementDefinition, mark) => elementDefinition).ToList();

            var selectedElements = new List<IElementDefinition<IBarLocationMark>>();
            selectedElements.AddRange(beams);
            selectedElements.AddRange(fictitiousBars);

            // Without SetPath no document is open, and the report goes to the default path.
            if (pdfBuilder.Get.IsClosed())
            {
                pdfBuilder.Path(filePath);
            }

            printBarDesignReport.PrintSelection(selectedElements, elementJoinedMarkService);
            // Close is called only after all three chart sections have been printed into the
            // document.
            pdfBuilder.Close();
        }
    }
}
