/*
 * Fills a PDF table of bars (also exported to Excel) with one row per bar in the context. Each row
 * shows the bar's name, its length, its material name, density and elasticity, its start section
 * name, and an image of the bar mark. The base table calls AnyContent, Columns, Header and Rows,
 * all of which share the Table builder. Columns assigns Table, so it must run before Header and
 * Rows extend it. Material and section values come from BarInformationService, which reads through
 * the unit of work.
 */
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Column;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Tables.Loads;
using static Common.ExtensionMethods.ExtensionMethods;

namespace PREFAB.Print.Tables.Bars.TableOfContent
{
    public class PdfTrussInformationTable : PdfTable<PdfBarsTableOfContentContext>
    {
        private readonly Domain.Language.Printing.PrintingLanguage printingLanguage = new Domain.Language.Printing.PrintingLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Both services are created once per table instance and are used for every row.
        /// </summary>
        private readonly BarInformationService barInformationService = new BarInformationService();
        private readonly CommonBarTableService commonBarTableService = new CommonBarTableService();

        public PdfTrussInformationTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfIcons pdfIcons)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pdfIcons = pdfIcons;
        }

        /// <summary>
        /// An empty Bars collection means the table has no content.
        /// </summary>
        public override bool AnyContent()
                    => Context.Bars.Any();

        /// <summary>
        /// Sets up four explicit columns, then one width-20 column with DuplicateBuild(3). The
        /// header spans 2+3+2 = 7 columns, and each row writes seven cells, so changing the column
        /// count means changing the header spans and the row cells as well.
        /// </summary>
        public override ITableBuilder Columns()
                    => Table = pdfBuilder.Add.Table()
                                         .AddColumn().Width(20).TextAlignment(HorizontalAlignment.Left)
                                         .AddColumn().Width(20).TextAlignment(HorizontalAlignment.Right)
                                         .AddColumn().Width(20).TextAlignment(HorizontalAlignment.Left)
                                         .AddColumn().Width(40).TextAlignment(HorizontalAlignment.Right)
                                         .AddColumn().Width(20).DuplicateBuild(3)
                                         .HorizontalAlignment(HorizontalAlignment.Left);

        /// <summary>
        /// The first header row groups the columns. Bar covers columns 0–1, Material covers 2–4,
        /// and Section covers 5 to the end. The lines between the rows underline exactly those
        /// index ranges.
        /// </summary>
        public override ITableBuilder Header()
                    => Table.AddExcelExport().AddBookmarkLocation().LeftTopCorner()
                            .AddTopLine()
                            .AddCell(pdfBuilder.Add.Text(buildingElementsLanguage.Bar.UppercaseFirst()).TextStyle.Size(FontSize.Footnotesize).Bold().Return().Build()).TextAlignment(HorizontalAlignment.Right).ColumnSpan(2).Build()
                            .AddCell(pdfBuilder.Add.Text(defaultLanguage.Material.UppercaseFirst()).TextStyle.Size(FontSize.Footnotesize).Bold().Return().Build()).TextAlignment(HorizontalAlignment.Right).ColumnSpan(3).Build()
                            .AddCell(pdfBuilder.Add.Text(printingLanguage.Section.UppercaseFirst()).TextStyle.Size(FontSize.Footnotesize).Bold().Return().Build()).TextAlignment(HorizontalAlignment.Right).ColumnSpan(2).Build()
                            .AddLineBetween().StartIndex(0).EndIndex(1)
                            .AddLineBetween().StartIndex(2).EndIndex(4)
                            .AddLineBetween().StartIndex(5).ToLastColumn(0)
                            .AddCell(pdfBuilder.Add.Text(defaultLanguage.Name.UppercaseFirst()).TextStyle.Bold().Return().Build()).OverwriteValueInExcelExport(defaultLanguage.Name.UppercaseFirst()).Build()
                            .AddCell(pdfBuilder.Add.Text().AppendMath("L").Append(" , m").TextStyle.Bold().Return().Build()).OverwriteValueInExcelExport("L , m").Build()
                            .AddCell(pdfBuilder.Add.Text(defaultLanguage.Name.UppercaseFirst()).TextStyle.Bold().Return().Build()).OverwriteValueInExcelExport(defaultLanguage.Name.UppercaseFirst()).Build()
                            .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Density.UppercaseFirst()).TextStyle.Bold().Return().Build()).OverwriteValueInExcelExport(mechanicsLanguage.Density.UppercaseFirst()).Build()
                            .AddCell(pdfBuilder.Add.Text().AppendMath("E").Append(" , MPa").TextStyle.Bold().Return().Build()).OverwriteValueInExcelExport("E , MPa").Build()
                            .AddCell(pdfBuilder.Add.Text(defaultLanguage.Name.UppercaseFirst()).TextStyle.Bold().Return().Build()).OverwriteValueInExcelExport(defaultLanguage.Name.UppercaseFirst()).Build()
                            .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(pdfIcons.BeamIcon.GetNameReference()).Width(6).Height(6).HorizontalAlignment(HorizontalAlignment.Right).Build()).OverwriteValueInExcelExport(defaultLanguage.Name.UppercaseFirst()).Build()
                            .AddMidLine()
                            .HeaderComplete();

        public override ITableBuilder Rows()
        {
            // Each bar writes its cells in column order: name, length, material, density,
            // elasticity, section, image.
            foreach (var bar in Context.Bars)
            {
                commonBarTableService.AddElementName(Table, bar.Element, 1);
                // The mark's length is rounded with RoundToDecisive(3) before it is printed.
                Table.AddCell(bar.Mark.GetLength().RoundToDecisive(3)).Build();
                // The element definition, cast to IBarMark, is the input for the material,
                // density, elasticity and section lookups that follow.
                var barDefinition = bar.CastElementDefinition<IBarMark>();
                Table.AddCell(barInformationService.GetMaterialNameLanguageDependent(unitOfWork, barDefinition)).Build();
                Table.AddCell(barInformationService.GetDensity(unitOfWork, barDefinition)).Build();
                Table.AddCell(barInformationService.GetElasticity(unitOfWork, barDefinition)).Build();
                Table.AddCell(barInformationService.GetStartSectionName(unitOfWork, barDefinition)).Build();
                // The image needs the bar mark loaded by the element's MarkGuid. If the repository
                // returns null, one cell is skipped so the row still ends after seven cells and
                // the next bar starts in the first column.
                var barMark = unitOfWork.BarRepository.Get(bar.Element.MarkGuid);
                if (barMark == null)
                {
                    Table.SkipCells(1);
                    continue;
                }
                // Adds the mark's image for this element's Guid in the last column.
                commonBarTableService.AddElementImage(Table, pdfBuilder, barMark, bar.Element.Guid, 1);
            }
            return Table;
        }
    }
}
