/*
 * Builds the table-of-contents table for truss elements, with one row per printed load combination
 * for each element. Each row shows the element's axial force and, when the project is
 * plastic-optimized, two more values derived from the element's anchorage friction coefficient: a
 * shear term and a combined tension term. Columns and Header each read the same project flag to
 * choose between the two layouts. Columns stores the new table in the inherited Table field and
 * Header then writes onto it, so Columns must run before Header. CalculateRowSpan and SkipCell
 * size each element's block to the number of printed load combinations, and AddForceValues fills
 * that block row by row.
 */
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar.Anchorage;
using FluentPDF.Canvas.Content;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Storey;
using WelveTia.Print.Tables.Loads.PointLoads;

namespace PREFAB.Print.Tables.Bars.TableOfContent
{
    /// <summary>
    /// Specialises the truss table of contents so that each element expands into one row per
    /// printed load combination, rather than a single summary row.
    /// </summary>
    public class PdfTrussesAllLoadCombinationsTableOfContent : PdfTrussesTableOfContentBase
    {
        /// <summary>
        /// Anchorage lookup keyed by element guid, filled once from the rebar truss elements when
        /// the table object is constructed; only the plastic-optimized columns read it.
        /// </summary>
        private readonly WelveTia.Services.Bars.Anchorage.AnchorageDictionary anchorages;

        public PdfTrussesAllLoadCombinationsTableOfContent(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, PdfIcons pdfIcons, PdfCanvasColumns pdfCanvasColumns, PdfCanvasBeams pdfCanvasBeams) : base(pdfBuilder, unitOfWork, pdfIcons, pdfCanvasColumns, pdfCanvasBeams)
        {
            // The joined-mark service is used only here, so the anchorage set is fixed at
            // construction and later calls use this snapshot.
            this.anchorages = new WelveTia.Services.Bars.Anchorage.AnchorageDictionary(elementJoinedMarkService.GetRebarTrussElements());
        }

        public override ITableBuilder Columns()
        {
            // Both column layouts dereference pdfBuilder immediately, so a missing builder fails
            // here before any table is started.
            if (this.pdfBuilder == null)
            {
                throw new NullReferenceException();
            }

            // The same flag is read again in Header and AddForceValues; the column layout, header
            // cells and row cells only line up when all three calls see the same value.
            if (this.unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized())
            {
                return this.ColumnsPlasticOptimization();
            }

            return this.ColumnsElastic();
        }

        private ITableBuilder ColumnsPlasticOptimization()
        {
            // Plastic layout: the same seven widths as the elastic one, except the first column is
            // 46 instead of 47, and it finishes with DuplicateBuild(3) instead of Build(). The
            // header for this layout fills nine cells per row, so the resulting column set has to
            // match that count.
            this.Table = this.pdfBuilder.Add
                .Table()
                .AddColumn()
                .Width(46)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn()
                .Width(28)
                .AddColumn()
                .Width(50)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn()
                .Width(12)
                .AddColumn()
                .Width(this.loadCombinationCellWidth)
                .AddColumn()
                .Width(2)
                .AddColumn()
                .Width(23)
                .DuplicateBuild(3)
                .HorizontalAlignment(HorizontalAlignment.Left);

            // Returned as the inherited Table so that Header and the row methods keep writing to
            // this same builder.
            return this.Table;
        }

        private ITableBuilder ColumnsElastic()
        {
            // Elastic layout: seven columns, in order storey, grid line, name, beam icon, load
            // combination (shared width field), a 2-wide compression/tension marker and a 23-wide
            // axial force column.
            this.Table = this.pdfBuilder.Add
                .Table()
                .AddColumn()
                .Width(47)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn()
                .Width(28)
                .AddColumn()
                .Width(50)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn()
                .Width(12)
                .AddColumn()
                .Width(this.loadCombinationCellWidth)
                .AddColumn()
                .Width(2)
                .AddColumn()
                .Width(23)
                .Build()
                .HorizontalAlignment(HorizontalAlignment.Left);

            return this.Table;
        }

        /// <summary>
        /// Relies on Columns having already assigned this.Table; the header methods only append to
        /// it.
        /// </summary>
        public override ITableBuilder Header()
        {
            if (this.unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized())
            {
                return this.HeaderPlasticOptimization();
            }

            return this.HeaderElastic();
        }

        private ITableBuilder HeaderPlasticOptimization()
        {
            // Enables Excel export and a bookmark anchor and places the table at the left top
            // corner before any header row is written.
            this.Table
                .AddExcelExport()
                .AddBookmarkLocation()
                .LeftTopCorner();
            // First header row groups columns under three titles spanning 2 + 2 + 5 = 9 columns.
            // The AddLineBetween calls underline each group (0–1, 2–3, 4 to the last column). The
            // second row then supplies nine cells: storey, grid icon, name, beam icon, load
            // combinations, an empty marker cell, N_Ed, T_VEd and T_Ed,tot. Icon and math cells
            // carry OverwriteValueInExcelExport so the spreadsheet gets plain text, except the
            // beam icon, which has none.
            this.Table
                .AddTopLine()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.geometryLanguage.Location.UppercaseFirst() + " " + this.defaultLanguage.Information)
                    .TextStyle
                    .Size(FontSize.Normalsize)
                    .Bold()
                    .Return()
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.buildingElementsLanguage.Element.UppercaseFirst() + " " + this.defaultLanguage.Information)
                    .TextStyle
                    .Size(FontSize.Normalsize)
                    .Bold()
                    .Return()
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.printingLanguage.TrussElementsTableOfTextHeader)
                    .TextStyle
                    .Size(FontSize.Normalsize)
                    .Bold()
                    .Return()
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(5)
                .Build()
                .AddLineBetween()
                .StartIndex(0)
                .EndIndex(1)
                .AddLineBetween()
                .StartIndex(2)
                .EndIndex(3)
                .AddLineBetween()
                .StartIndex(4)
                .ToLastColumn(0)
                .AddCell(this.pdfBuilder.Add
                    .Text(this.architectureLanguage.Storey.UppercaseFirst())
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .OverwriteValueInExcelExport(this.architectureLanguage.Storey.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images()
                    .ImageFromStream()
                    .ReadCanvas(this.pdfIcons.GridLineGridIcon.GetNameReference())
                    .Width(6)
                    .Height(6)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .OverwriteValueInExcelExport(this.architectureLanguage.GridLine.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.defaultLanguage.Name.UppercaseFirst())
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .OverwriteValueInExcelExport(this.defaultLanguage.Name.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images()
                    .ImageFromStream()
                    .ReadCanvas(this.pdfIcons.BeamIcon.GetNameReference())
                    .Width(6)
                    .Height(6)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .Build())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text()
                    .Append(this.mechanicsLanguage.LoadCombinations.UppercaseFirst())
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text()
                    .Append("")
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .Margin.SetAll(0d)
                .Padding.SetAll(0d)
                .OverwriteValueInExcelExport("compression/tension")
                .Build()
                .AddCell(this.pdfBuilder.Add.Text()
                        .AppendMath("N")
                        .AppendMathSubscript("Ed")
                        .Append(", kN")
                        .TextStyle
                        .Bold()
                        .Return()
                        .Build())
                    .OverwriteValueInExcelExport("N, kN")
                    .Build()
                    .AddCell(this.pdfBuilder.Add.Text()
                        .AppendMath("T")
                        .AppendMathSubscript("VEd")
                        .Append(", kN")
                        .TextStyle
                        .Bold()
                        .Return()
                        .Build())
                    .OverwriteValueInExcelExport("TVEd, kN")
                    .Build()
                    .AddCell(this.pdfBuilder.Add.Text()
                        .AppendMath("T")
                        .AppendMathSubscript("Ed,tot")
                        .Append(", kN")
                        .TextStyle
                        .Bold()
                        .Return()
                        .Build())
                    .OverwriteValueInExcelExport("Ttot, kN")
                    .Build()
                .AddMidLine()
                .HeaderComplete();
            // Header is finished, so rows for elements can be appended after this.
            return this.Table;
        }

        private ITableBuilder HeaderElastic()
        {
            // Same preamble as the plastic header: Excel export, bookmark anchor and top-left
            // placement.
            this.Table
                .AddExcelExport()
                .AddBookmarkLocation()
                .LeftTopCorner();
            // Elastic header: the force group spans 3 columns, so 2 + 2 + 3 = 7 matches the seven
            // elastic columns. The second row ends with the empty compression/tension cell and a
            // single N, kN cell, without the two tension columns.
            this.Table
                .AddTopLine()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.geometryLanguage.Location.UppercaseFirst() + " " + this.defaultLanguage.Information)
                    .TextStyle
                    .Size(FontSize.Normalsize)
                    .Bold()
                    .Return()
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.buildingElementsLanguage.Element.UppercaseFirst() + " " + this.defaultLanguage.Information)
                    .TextStyle
                    .Size(FontSize.Normalsize)
                    .Bold()
                    .Return()
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.printingLanguage.TrussElementsTableOfTextHeader)
                    .TextStyle
                    .Size(FontSize.Normalsize)
                    .Bold()
                    .Return()
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(3)
                .Build()
                .AddLineBetween()
                .StartIndex(0)
                .EndIndex(1)
                .AddLineBetween()
                .StartIndex(2)
                .EndIndex(3)
                .AddLineBetween()
                .StartIndex(4)
                .ToLastColumn(0)
                .AddCell(this.pdfBuilder.Add
                    .Text(this.architectureLanguage.Storey.UppercaseFirst())
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .OverwriteValueInExcelExport(this.architectureLanguage.Storey.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images()
                    .ImageFromStream()
                    .ReadCanvas(this.pdfIcons.GridLineGridIcon.GetNameReference())
                    .Width(6)
                    .Height(6)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .Build())
                .TextAlignment(HorizontalAlignment.Center)
                .OverwriteValueInExcelExport(this.architectureLanguage.GridLine.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add
                    .Text(this.defaultLanguage.Name.UppercaseFirst())
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .Margin.SetAll(0d)
                .Padding.SetAll(0d)
                .OverwriteValueInExcelExport(this.defaultLanguage.Name.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images()
                    .ImageFromStream()
                    .ReadCanvas(this.pdfIcons.BeamIcon.GetNameReference())
                    .Width(6)
                    .Height(6)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .Build())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text()
                    .Append(this.mechanicsLanguage.LoadCombinations.UppercaseFirst())
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text()
                    .Append("")
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .OverwriteValueInExcelExport("compression/tension")
                .Build()
                .AddCell(this.pdfBuilder.Add.Text()
                    .AppendMath("N,")
                    .Append(" kN")
                    .TextStyle
                    .Bold()
                    .Return()
                    .Build())
                .OverwriteValueInExcelExport("N, kN")
                .Build()
                .AddMidLine()
                .HeaderComplete();

            // Returned so the caller can continue with the body rows on the same builder.
            return this.Table;
        }

        /// <summary>
        /// Each element block is as tall as the number of printed load combinations; for example, 4
        /// combinations gives a 4-row block per element.
        /// </summary>
        protected override int CalculateRowSpan()
        {
            // Re-queries the repository on each call instead of caching, so the count reflects the
            // combinations marked for printing at that moment.
            return this.unitOfWork.LoadCombinationRepository.GetAllToPrint().Count();
        }

        protected override void SkipCell()
        {
            // Uses the same count as CalculateRowSpan, so the blank cell covers exactly one
            // element block.
            var numberOfLoads = this.unitOfWork.LoadCombinationRepository.GetAllToPrint().Count();
            this.Table.AddCell("")
                .RowSpan(numberOfLoads)
                .Build();
        }

        protected override void AddForceValues(Guid elementGuid)
        {
            // Loads all bar results of the element once and materialises them, so the
            // per-combination lookups below search the list instead of querying again.
            var all = this.unitOfWork.BarResultRepository
                .GetAllResultOnElement(elementGuid)
                .ToList();

            // Iterates combinations in repository order, so each written row corresponds to one
            // slot of the row span computed above.
            foreach (var loadCombination in this.unitOfWork.LoadCombinationRepository.GetAllToPrint())
            {
                // First throws if the element has no result for a printed combination, which
                // aborts the table instead of leaving a gap.
                var result = all.First(x => x.LoadCombinationGuid == loadCombination.Guid);
                // The combination name cell is capped at the shared column width and links to the
                // combination by its guid string.
                this.Table.AddCell(loadCombination.Name)
                    .MaxWidth(this.loadCombinationCellWidth)
                    .Action.ReferenceTo(loadCombination.Guid.ToString())
                    .Build();
                // Only the first line result is used, and its X component is passed as the axial
                // force (negative values count as compression in TensionShearJoined).
                this.AddNormalForce(result.LineResults.First().Force.X);
                // In the plastic layout each row needs two more cells after the normal force, and
                // TensionShearJoined always writes exactly two.
                if (this.unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized())
                {
                    this.TensionShearJoined(elementGuid, result.LineResults.First().Force);
                }
            }
        }

        /// <summary>
        /// Writes the shear column and the combined tension column for one row. Example: Y = 3, Z =
        /// 4 gives shear 5; with μ = 0.5 the shear term is 10; with X = 6 the total is 16, and with
        /// X = −2 it is 10.
        /// </summary>
        private void TensionShearJoined(Guid elementGuid, IForce force)
        {
            var anchorage = this.anchorages.GetAnchorage(elementGuid);
            // An element without an anchorage still gets two zero cells so that the row keeps the
            // nine-column shape.
            if (anchorage == null)
            {
                this.Table.AddCell(0d)
                    .Build();

                this.Table.AddCell(0d)
                    .Build();
                return;
            }

            double y = force.Y;
            double z = force.Z;
            // The resultant transverse force is the length of the (Y, Z) vector, i.e. sqrt(Y² +
            // Z²).
            var shearForce = new Point2D(y, z).GetLength();
            // The shear column shows the transverse force divided by the friction coefficient, not
            // the raw resultant.
            this.AddShearForce(shearForce / anchorage.GetFrictionCoefficient());

            // Compression (negative X) is clipped to zero, so only tension adds to the total.
            var tensionForce = Math.Max(force.X, 0);
            // Same shear term as the shear cell plus the clipped tension, which keeps the two
            // columns consistent.
            var tensionShear = shearForce / anchorage.GetFrictionCoefficient() + Math.Max(force.X, 0);
            // The cell shows the total rounded to zero decimals, while the tooltip below shows the
            // unrounded values.
            var cell = this.Table.AddCell(tensionShear.Round(0));
            // A tooltip is attached only when the magnitude exceeds 0.01, so cells that print 0
            // carry no formula.
            if (Math.Pow(10, -2) < Math.Abs(tensionShear))
            {
                // Tooltip spells out T_Ed = T_Ed + V_Ed / μ with the actual tension, shear
                // resultant and friction coefficient substituted in.
                var text = this.pdfBuilder.Add.Text("")
                    .AppendMath("T")
                    .AppendMathSubscript("Ed")
                    .AppendEqual()
                    .AppendMath("T")
                    .AppendMathSubscript("Ed")
                    .AppendMath(" + ")
                    .AppendMath("V")
                    .AppendMathSubscript("Ed")
                    .Append(" / ")
                    .AppendMath("μ")
                    .AppendEqual()
                    .Append(tensionForce)
                    .AppendMath(" + ")
                    .Append(shearForce)
                    .Append(" / ")
                    .Append(anchorage.GetFrictionCoefficient())
                    .AppendEqual()
                    .Append(tensionShear);

                cell.Action.ToolTip(text.GetText());
            }

            // Build is called on both branches, so the cell is added whether or not it got a
            // tooltip.
            cell.Build();
        }
    }
}
