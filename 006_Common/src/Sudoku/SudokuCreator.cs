using System;
using System.IO;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Settings;
using FluentPDF.Sudoku;
using Common.FileManagement;
using Common.InversionOfControl.Base;

namespace Common.Sudoku
{
    /// <summary>
    /// Writes one puzzle sheet to its own PDF file.
    /// </summary>
    public class SudokuCreator
    {
        private readonly IPdfBuilder pdfBuilder;

        public SudokuCreator(IOpenAfterPrintSettings openAfterPrintSettings)
        {
            pdfBuilder = new iTextBuilder(openAfterPrintSettings);

            // A GUID in the file name keeps repeated sheets from overwriting each other.
            var path = Path.Combine(IoC.Get<IDefaultFileLocations>().SudokuPdfDirectory, $"sudoku_{Guid.NewGuid()}.pdf");

            pdfBuilder.Path(path).Settings.Header.SkipHeaderThisPage().Build().Add.Page().NewPage(PaperSize.A8)
                .IsPortrait();
        }

        public void CreatePdf(SudokuLevel level)
        {

            pdfBuilder
                .Add
                .Sudoku()
                .RelativeToPage(105, 200)
                .Level(level)
                .HorizontalAlignment(HorizontalAlignment.CENTER)
                .VerticalAlignment(VerticalAlignment.CENTER)
                .Build();

            
            // Close ends the document, so each instance produces one sheet; create a new
            // SudokuCreator per puzzle.
            pdfBuilder.Close();
        }
    }
}
