/*
 * Prints the point-support part of the equilibrium check. The part appears only when point
 * supports exist, and it starts with its own heading. Each support gets a name cell spanning three
 * rows, one row for each of the X, Y and Z results. A mid line separates consecutive supports.
 */
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Table;
using PREFAB.Print.Tables.Equilibrium.FullStructure.Tables.Supports.LineSupport;
using WelveTia.Services.Supports.Objects;


namespace WelveTia.Print.Equilibrium.FullStructure.Tables.Supports
{
    public class PointSupportEquilibriumTable : SupportEquilibriumTable<SupportEquilibriumTableContext>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PointSupportEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork) : base(pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        public override bool AnyContent()
        {
            return unitOfWork.PointSupportRepository.Any();
        }

        public override void ContextBeforeTable()
        {
            pdfBuilder.Add
                .Section(FluentPDF.Enum.SectionType.Sub2Section)
                .Append(mechanicsLanguage.PointSupports.UppercaseFirst())
                .AddToDocumentHere();
        }

        public override ITableBuilder Rows()
        {
            // Marks the first support, which gets no separator line above it; every later support
            // is preceded by a mid line.
            var addSpan = true;

            foreach (ISupportWithLoadCombinationResult item in Context.SupportWithLoadCombinationResults)
            {
                if (!addSpan) Table.AddMidLine();
                else addSpan = false;

                // RowSpan(3) reserves the name cell beside the three direction rows added by the
                // AddResult calls below.
                Table.AddCell(item.GetSupportName())
                    .MaxWidthToCellSize()
                    .RowSpan(3)
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .Build();
                AddResult(item, Common.Enum.DirectionEnum.X);
                AddResult(item, Common.Enum.DirectionEnum.Y);
                AddResult(item, Common.Enum.DirectionEnum.Z);
            }
            return Table;

        }
    }
}
