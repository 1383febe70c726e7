/*
 * Writes the structure's equilibrium check chapter into a PDF by calling a fixed sequence of
 * injected table builders. The method starts a fresh A4 portrait page and writes a titled
 * introduction. It then creates one Forces3D instance and passes it first to the shell table and
 * then to the load combination check. The load case tables are written between those two steps.
 */
using Domain.Language.EquilibriumPdf;
using Domain.Language.Printing;
using Domain.Models.Dimension.Loads;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Equilibrium.FullStructure.Tables;
using WelveTia.Print.Equilibrium.FullStructure.Tables.LoadCombination;
using WelveTia.Print.Equilibrium.FullStructure.Tables.Loads;
using WelveTia.Print.Equilibrium.FullStructure.Tables.Supports;
using FluentPDF.Table;
using Common.ExtensionMethods;

namespace PREFAB.Print.Tables.Equilibrium.FullStructure
{
    public class PdfStructureEquilibrium
    {
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Writes the load case part of the check when CreateLoadCases is called.
        /// </summary>
        private readonly PdfLoadEquilibriumLoadCases pdfLoadEquilibriumLoadCases;
        /// <summary>
        /// Receives the same Forces3D instance that the shell table was given, so both steps work
        /// on one shared object.
        /// </summary>
        private readonly EquilibriumLoadCombination equilibriumLoadCombination;

        private readonly ShellEquilibriumTable shellEquilibriumTable;
        
        private readonly EquilibriumPdfLanguage equilibriumPdfLanguage = new EquilibriumPdfLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        
        public PdfStructureEquilibrium(IPdfBuilder pdfBuilder, ShellEquilibriumTable shellEquilibriumTable, 
            PdfLoadEquilibriumLoadCases pdfLoadEquilibriumLoadCases, 
            EquilibriumLoadCombination equilibriumLoadCombination
            )
        {
            this.pdfBuilder = pdfBuilder;
            this.shellEquilibriumTable = shellEquilibriumTable;
            this.pdfLoadEquilibriumLoadCases = pdfLoadEquilibriumLoadCases;
            this.equilibriumLoadCombination = equilibriumLoadCombination;
        }


        
        /// <summary>
        /// The call order sets the chapter order in the PDF: page, introduction, shell table, load
        /// cases, load combinations. Anything the shell table records in totalForces is visible to
        /// the combination step only because the shell table runs first.
        /// </summary>
        public void AddEquilibriumCheck()
        {
            pdfBuilder.Add.Page()
                .NewPage(PaperSize.A4)
                .IsPortrait();

            Introduction();
            
            // Created fresh on each call, so totals from an earlier run do not carry over.
            Forces3D totalForces = new Forces3D();
            shellEquilibriumTable.AddToDocumentHere(totalForces);
            
            pdfLoadEquilibriumLoadCases.CreateLoadCases();
            
            equilibriumLoadCombination.AddLoadCombinationsEquilibriumCheck(totalForces);
        }

        private void Introduction()
        {
            // Gives the section a reference name so other parts of the document can point to this
            // chapter.
            pdfBuilder.Add.Section(SectionType.Section)
                .Append(equilibriumPdfLanguage.EquilibriumCheck)
                .ReferenceForThis("EquilibriumControl")
                .AddToDocumentHere();

            // Joins the three introduction texts into one paragraph, with single spaces between
            // them.
            pdfBuilder.Add
                .Text(printingLanguage.EquilibriumIntroduction)
                .Append(" ")
                .Append(printingLanguage.EquilibriumIntroductionLoadCases)
                .Append(" ")
                .Append(printingLanguage.EquilibriumIntroductionLoadCombinations)
                .AddToDocumentHere();
        }
    }
}
