/*
 * Prints a table of line support results, with one block of rows for each support. The base class
 * supplies the Context and the Table, and it is assumed to call AnyContent, ContextBeforeTable and
 * Rows. Before the table, the code either starts a new page or moves the cursor, then writes a
 * "Line supports" subsection heading. Each support gets a name cell beside its X, Y and Z results.
 */
using System.Linq;
using Common.Enum;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.HorizontalLine;
using WelveTia.Services.Supports.Objects;

namespace PREFAB.Print.Tables.Equilibrium.FullStructure.Tables.Supports.LineSupport
{
    public class LineSupportEquilibriumTable : SupportEquilibriumTable<SupportEquilibriumTableContext>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public LineSupportEquilibriumTable(IPdfBuilder pdfBuilder) : base(pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Returns false when the context holds no support results, which lets the table be treated
        /// as empty.
        /// </summary>
        public override bool AnyContent()
        {
            return Context.SupportWithLoadCombinationResults.Any();
        }

        public override void ContextBeforeTable()
        {
            // If the page Y cursor is below 80, a new A4 portrait page is started. Otherwise the
            // cursor is reset to x = 0 and its Y value is lowered by 10, for example from 300 to
            // 290.
            if (pdfBuilder.Get.YCursorPositionPage() < 80)
            {
                pdfBuilder.Add.Page()
                    .NewPage(PaperSize.A4)
                    .IsPortrait();
            }
            else
            {
                pdfBuilder.Set.CursorPositionPage(0, pdfBuilder.Get.YCursorPositionPage() - 10);
            }
            
            // Written after the page or cursor decision, so the heading always sits directly above
            // the table.
            pdfBuilder.Add
                .Section(SectionType.Sub3Section)
                .Append(mechanicsLanguage.LineSupports.UppercaseFirst())
                .AddToDocumentHere();
        }

        public override ITableBuilder Rows()
        {
            // The flag makes sure a middle line is drawn only between supports, never before the
            // first one.
            bool first = true;
            foreach (ISupportWithLoadCombinationResult supportWithLoadCombinationResult in Context.SupportWithLoadCombinationResults)
            {
                if (!first)
                {
                    Table.AddMidLine();
                }
                else
                {
                    first = false;
                }

                // The support name spans three rows, placed beside the X, Y and Z results added
                // next, and is centred vertically.
                Table.AddCell(supportWithLoadCombinationResult.GetSupportName())
                    .MaxWidthToCellSize()
                    .RowSpan(3)
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Build();

                AddResult(supportWithLoadCombinationResult, DirectionEnum.X);
                AddResult(supportWithLoadCombinationResult, DirectionEnum.Y);
                AddResult(supportWithLoadCombinationResult, DirectionEnum.Z);
            }
            
            // Returns the shared Table with one block per support. If there are no supports,
            // nothing is added.
            return Table;
        }
    }
}
