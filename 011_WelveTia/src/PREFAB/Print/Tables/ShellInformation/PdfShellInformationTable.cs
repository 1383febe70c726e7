/*
 * Lists shell elements grouped by storey, with storey, name, concrete strength, thickness in mm,
 * weight and centre-of-gravity X. In full-size format an extra column holds a red arrow that
 * points to the shell on the drawing. Shells come from the joined-mark service, sorted by storey
 * height and then by minimum X. Rows are written storey by storey in repository order, with a
 * storey cell spanning all of its shells and a separator line between storey groups. AnyContent
 * always returns true and resets the firstRow flag, so a table with just its header is still built
 * when no shells match.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.Default;
using Common.Language.VariableNames;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Text.Style;
using WelveTia.Print.StoreyInformation.Text;
using Domain.Models.Dimension.Mark.Covers;

namespace PREFAB.Print.Tables.ShellInformation
{
    public class PdfShellInformationTable : PdfTable<ShellInformationTableContext>
    {
        private readonly IPdfBuilder pdfBuilder;

        private readonly IElementJoinedMarkService elementJoinedMarkService;

        private readonly IUnitOfWork unitOfWork;

        private readonly ShellWeightInformation shellWeightInformation;

        private readonly IMaterialService materialService;


        /// <summary>
        /// Filled in Rows and read by StoreyRow for each storey.
        /// </summary>
        private List<IElementDefinition<ICoverMark>> combinedElementList;

        /// <summary>
        /// Reset on each build and cleared after the first storey group, so separator lines appear
        /// only between groups.
        /// </summary>
        private bool firstRow;

        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();

        private readonly VariableNamesLanguage variableNamesLanguage = new VariableNamesLanguage();


        public PdfShellInformationTable(IPdfBuilder pdfBuilder, IElementJoinedMarkService elementJoinedMarkService,
            IUnitOfWork unitOfWork, IMaterialService materialService, ShellWeightInformation shellWeightInformation)
        {
            this.pdfBuilder = pdfBuilder;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;

            this.shellWeightInformation = shellWeightInformation;
        }


        /// <summary>
        /// Always true, so the header is printed even when no shells are found.
        /// </summary>
        public override bool AnyContent()
        {
            firstRow = true;
            return true;
        }

        public override ITableBuilder Columns()
        {
            // The caller supplies the column builder through the context, so the table lands
            // wherever that builder was created.
            var columns = Context.TableBuilder;

            columns
                .AddColumn()
                    .Width(40)
                    .TextAlignment(HorizontalAlignment.Center)
                .AddColumn()
                    .Width(50)
                    .TextAlignment(HorizontalAlignment.Center)
                .AddColumn()
                    .Width(20)
                .Duplicate(4);

            // The extra narrow column holds the arrow and exists only in full-size format.
            if (Context.PrintFormat == PrintFormat.FullSizeFormat)
            {
                columns.AddColumn().Width(10);
            }

            Table = columns.Build();

            return Table;
        }

        public override ITableBuilder Header()
        {
            Table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();

            // Header text uses math symbols in the PDF, while OverwriteValueInExcelExport writes
            // plain text for the same cells in the Excel export.
            Table
                    .AddTopLine()
                        .AddCell(pdfBuilder.Add.Text(architectureLanguage.Storey.UppercaseFirst()).TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).OverwriteValueInExcelExport(architectureLanguage.Storey.UppercaseFirst()).Build()
                        .AddCell(pdfBuilder.Add.Text(defaultLanguage.Name.UppercaseFirst()).TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).OverwriteValueInExcelExport(defaultLanguage.Name.UppercaseFirst()).Build()
                        .AddCell(pdfBuilder.Add.Text(pdfBuilder.Add.Text("").AppendMath("f").AppendSubScript("ck").Append(", MPa").GetText()).TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).OverwriteValueInExcelExport("fck, MPa").Build()
                    .AddCell(pdfBuilder.Add.Text(pdfBuilder.Add.Text("").AppendMath("t").Append(", mm").GetText()).TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).OverwriteValueInExcelExport("t, mm").Build()
                    .AddCell(pdfBuilder.Add.Text(pdfBuilder.Add.Text("").AppendMath("G").AppendMathSubscript("Ek").Append(", kN").GetText()).TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).OverwriteValueInExcelExport("GEK, kN").Build()
                    .AddCell(pdfBuilder.Add.Text(variableNamesLanguage.CenterOfGravity + ", m").TextStyle.Bold().Size(FontSize.Footnotesize).Return().Build()).OverwriteValueInExcelExport(variableNamesLanguage.CenterOfGravity + ", m").Build();

            // The arrow column gets an empty header cell, so the rows begin under the header and
            // not in its last column.
            if (Context.PrintFormat == PrintFormat.FullSizeFormat)
            {
                Table.SkipCells();
            }

            return Table.AddBottomLine();
        }

        public override ITableBuilder Rows()
        {
            // Shells are sorted by storey height and then by left-most X, so within each storey
            // the rows run from left to right.
            combinedElementList = elementJoinedMarkService.GetFEMShellElements(Context.ShellGuids)
                .OrderBy(x => x.GetStorey().Height)
                .ThenBy(x => x.GetMinimumPoint2D().X).ToList();

            // With no shells, only the header and the lines already added remain.
            if (combinedElementList.Any() == false)
            {
                return Table;
            }

            // Storeys are visited in the order the repository returns them, not by height; storeys
            // without shells are skipped in StoreyRow.
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                StoreyRow(storey);
            }

            return Table;
        }

        private void StoreyRow(IStorey storey)
        {
            var shellsInStorey = combinedElementList.Where(x => x.GetStorey().Guid == storey.Guid).ToList();

            if (shellsInStorey.Any() == false)
            {
                return;
            }

            if (firstRow)
            {
                firstRow = false;
            }
            else
            {
                Table.AddLineBetween().StartIndex(0).ToLastColumn(0);
            }

            // RowSpan equals the shell count, so a single storey cell covers every shell row of
            // that group.
            Table.AddCell(storey.Name).MaxWidthToCellSize()
                .RowSpan(shellsInStorey.Count)
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build();

            foreach (var shell in shellsInStorey)
            {
                ShellRow(shell);
            }
        }

        private void ShellRow(IElementDefinition<ICoverMark> shell)
        {
            Table.AddCell(shell.Element.Name).MaxWidthToCellSize().Build();

            // Slab shells show strength and thickness from their material and mark. Any other
            // shell gets 0 for both, and its weight is computed through an IFictitiousShellMark
            // cast.
            if (shell is IElementDefinition<ISlabMark> slabShell)
            {
                var concreteMaterial = GetMaterials(slabShell);

                // A slab whose material is not concrete shows 0 strength.
                if (concreteMaterial.MaterialType == MaterialType.Concrete)
                {
                    Table.AddCell(materialService.GetConcrete(concreteMaterial.MaterialPropertyGuid)
                        .CharacteristicCompressiveCylinderStrength).Build();

                }
                else
                {
                    Table.AddCell(0d).Build();
                }

                // Thickness is multiplied by 1000 to match the mm header, so 0.2 prints as 200.
                Table.AddCell(slabShell.Mark.Thickness * 1000).Build()
                    .AddCell(shellWeightInformation.GetWeightShellElement(shell.Mark as ISlabMark)).Build();

            }
            else
            {
                Table.AddCell(0d).Build()
                    .AddCell(0d).Build()
                    .AddCell(shellWeightInformation.GetWeightShellElement(shell.Mark as IFictitiousShellMark)).Build();
            }

            // The local centroid X plus the element placement X, minus the origin offset; for
            // example, 1.5 + 10 - 2 gives 9.5.
            Table.AddCell(shell.Mark.Geometry.CenterOfGravity().X + shell.Element.GetPlacement2D().X -
                          Context.OrigoOffsetXDirection).Build();


            // The target is the placement plus half the bounding box's maximum point, scaled by
            // 10; for placement (4, 2) and maximum (6, 3) this gives (7, 3.5) and then (70, 35).
            // DeepCopy keeps both source points unchanged.
            var arrowLocation = shell.Element.GetPlacement2D().DeepCopy()
                .Add(shell.Mark.Geometry.GetBoundingBox2D().MaximumPoint.DeepCopy().Scale(0.5d)).Scale(10d);

            if (Context.PrintFormat == PrintFormat.FullSizeFormat)
            {
                Table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(Color.Red).Build()).Action.AddArrow().ArrowTo(arrowLocation.X, arrowLocation.Y).ArrowLineStartLocation(LocationRectangle.LeftMiddle).Color(Color.Red).Build().Build();
            }
        }

        private IMaterial GetMaterials(IElementDefinition<ISlabMark> shell)
        {
            return unitOfWork.MaterialRepository.Get(shell.Mark.Material);
        }
    }
}
