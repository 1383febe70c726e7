/*
 * Prints the load combination chapter of the report on a new A4 portrait page. It adds a chapter
 * heading that other parts of the document can reference, then has LoadCombinationPdfTable fill a
 * new table. The table receives the GUIDs of every calculated combination marked for printing. The
 * work is wrapped in the load combination step of the print time estimate.
 */
using FluentPDF;
using FluentPDF.File;
using Domain.Services.LoadCombinations;
using PREFAB.Print.LoadCombinationInformation;
using PREFAB.Print.LoadInformation.LoadCombination;
using WelveTia.Print.Dialog;
using System.Linq;
using Common.Language.Mechanics;
using Common.ExtensionMethods;
using FluentPDF.Enum;
using FluentPDF.Text.Style;

namespace WelveTia.Print.LoadCombinationInformation
{
    public class PdfLoadCombinationInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly LoadCombinationPdfTable loadCombinationPdfTable;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfLoadCombinationInformation(IPdfBuilder pdfBuilder, IPrintTimeEstimation printTimeEstimation, ILoadCombinationService loadCombinationService, LoadCombinationPdfTable loadCombinationPdfTable)
        {
            this.pdfBuilder = pdfBuilder;
            this.printTimeEstimation = printTimeEstimation;
            this.loadCombinationService = loadCombinationService;
            this.loadCombinationPdfTable = loadCombinationPdfTable;
        }

        public void Create ()
        {
            printTimeEstimation.LoadCombinationInformation().StartIteration();

            // The chapter always starts on its own page, even when no combinations are returned.
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();

            CreateHeader();

            var pdfTable = pdfBuilder.Add.Table();

            // Only the GUIDs are passed on. LoadCombinationPdfTable gets the row data from them
            // and writes the rows into the table builder created just above.
            loadCombinationPdfTable.AddToDocumentHere(new LoadCombinationTableContext
            {
                Rows = loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid),
                TableBuilder = pdfTable
            });

            printTimeEstimation.LoadCombinationInformation().Finish();
        }

        private void CreateHeader ()
        {
            // The chapter title is the localized word for load combinations with its first letter
            // uppercased. It is registered under the key "LoadCombinationChapter" so other
            // sections can link to it.
            pdfBuilder.Add.Section(SectionType.Chapter)
                .Append(mechanicsLanguage.LoadCombinations.UppercaseFirst())
                .ReferenceForThis("LoadCombinationChapter")
                .AddToDocumentHere();
        }
    }
}
