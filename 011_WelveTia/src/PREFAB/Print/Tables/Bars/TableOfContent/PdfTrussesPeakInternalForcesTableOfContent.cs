/*
 * Lays out a PDF table, also exported to Excel, that lists truss elements with their location,
 * element details and peak axial forces taken from bar FEM results. Columns must run before Header
 * and the row methods, because it creates the table builder stored in Table that every later call
 * appends to. Columns, Header and AddForceValues each ask the project repository separately
 * whether the design is plastic optimized, and their answers must agree. Elastic mode gives six
 * columns with compression and tension only, while plastic mode gives eight and adds two
 * anchorage-based force columns. Anchorage data for the rebar truss elements is gathered once in
 * the constructor and reused for every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using JetBrains.Annotations;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Storey;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.Print.Tables.Bars.TableOfContent
{
    /// <summary>
    /// Supplies the column layout, the two-level header and the trailing force cells of each
    /// element row for the truss table base class.
    /// </summary>
    public class PdfTrussesPeakInternalForcesTableOfContent : WelveTia.Print.Tables.Loads.PointLoads.PdfTrussesTableOfContentBase
    {
        /// <summary>
        /// Anchorage data keyed by element Guid; an element with no entry makes GetAnchorage return
        /// null, and its anchorage columns then get a zero.
        /// </summary>
        private readonly AnchorageDictionary anchorages;

        public PdfTrussesPeakInternalForcesTableOfContent([NotNull] IPdfBuilder pdfBuilder, [NotNull] IUnitOfWork unitOfWork, [NotNull] IElementJoinedMarkService elementJoinedMarkService, [NotNull] PdfIcons pdfIcons, [NotNull] PdfCanvasColumns pdfCanvasColumns, [NotNull] PdfCanvasBeams pdfCanvasBeams)
            : base(pdfBuilder, unitOfWork, pdfIcons, pdfCanvasColumns, pdfCanvasBeams)
        {
            // Built once here, so every row reuses the same dictionary rather than querying the
            // element service again.
            this.anchorages = new AnchorageDictionary(elementJoinedMarkService.GetRebarTrussElements());
        }

        public override ITableBuilder Columns()
        {
            if (this.pdfBuilder == null)
            {
                throw new NullReferenceException();
            }

            // The mode sets the table width: the header spans give 4 fixed columns plus 4 force
            // columns in plastic mode, or 4 plus 2 in elastic mode, and this count must match the
            // cells written by Header and AddForceValues.
            return this.unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized() ? this.ColumnsPlasticOptimization() : this.ColumnsElastic();
        }

        private ITableBuilder ColumnsPlasticOptimization()
        {
            // Widths 50, 28, 50 and 12 belong to the storey, grid line icon, name and beam icon
            // columns, in header order. The header's last group spans four columns, which matches
            // the 23-wide force column repeated through DuplicateBuild(4).
            this.Table = this.pdfBuilder
                             .Add
                             .Table()
                             .AddColumn()
                             .Width(50.0)
                             .TextAlignment(HorizontalAlignment.Left)
                             .AddColumn()
                             .Width(28.0)
                             .AddColumn()
                             .Width(50.0)
                             .TextAlignment(HorizontalAlignment.Left)
                             .AddColumn()
                             .Width(12.0)
                             .AddColumn()
                             .Width(23.0)
                             .DuplicateBuild(4)
                             .HorizontalAlignment(HorizontalAlignment.Left);

            return this.Table;
        }

        private ITableBuilder ColumnsElastic()
        {
            // Same layout as the plastic one, except that the force columns are 22 wide and only
            // two of them are built, for compression and tension.
            this.Table = this.pdfBuilder
                             .Add
                             .Table()
                             .AddColumn()
                             .Width(50.0)
                             .TextAlignment(HorizontalAlignment.Left)
                             .AddColumn()
                             .Width(28.0)
                             .AddColumn()
                             .Width(50.0)
                             .TextAlignment(HorizontalAlignment.Left)
                             .AddColumn()
                             .Width(12.0)
                             .AddColumn()
                             .Width(22.0)
                             .DuplicateBuild(2)
                             .HorizontalAlignment(HorizontalAlignment.Left);

            return this.Table;
        }

        [NotNull]
        public override ITableBuilder Header()
        {
            // Must pick the same mode as Columns, otherwise the header spans would not fit the
            // number of columns.
            return this.unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized() ? this.HeaderPlasticOptimization() : this.HeaderElastic();
        }

        [NotNull]
        private ITableBuilder HeaderPlasticOptimization()
        {
            // The first header row holds three group titles spanning 2, 2 and 4 columns, with
            // separator lines under columns 0 to 1, 2 to 3 and 4 to the last. The second row names
            // each column. OverwriteValueInExcelExport gives the grid line icon and the formula
            // cells a plain Excel text, because the PDF shows an image or math text there.
            this.Table
                .AddExcelExport()
                .AddBookmarkLocation()
                .LeftTopCorner()
                .AddTopLine()
                .AddCell(this.pdfBuilder.Add.Text($"{this.geometryLanguage.Location.UppercaseFirst()} {this.defaultLanguage.Information}").TextStyle.Size(FontSize.Normalsize).Bold().Return().Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add.Text($"{this.buildingElementsLanguage.Element.UppercaseFirst()} {this.defaultLanguage.Information}").TextStyle.Size(FontSize.Normalsize).Bold().Return().Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add.Text($"{this.printingLanguage.BarElementsTableOfTextHeader}").TextStyle.Size(FontSize.Normalsize).Bold().Return().Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(4)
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
                .AddCell(this.pdfBuilder.Add.Text(this.architectureLanguage.Storey.UppercaseFirst()).TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport(this.architectureLanguage.Storey.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(this.pdfIcons.GridLineGridIcon.GetNameReference()).Width(6.0).Height(6.0).HorizontalAlignment(HorizontalAlignment.Center).Build())
                .TextAlignment(HorizontalAlignment.Center)
                .OverwriteValueInExcelExport(this.architectureLanguage.GridLine.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text(this.defaultLanguage.Name.UppercaseFirst()).TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport(this.defaultLanguage.Name.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(this.pdfIcons.BeamIcon.GetNameReference()).Width(6.0).Height(6.0).HorizontalAlignment(HorizontalAlignment.Center).Build())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text().AppendMath("C").AppendMathSubscript("Ed").Append(", kN").TextStyle.Bold().Return().Action.ToolTip(this.mechanicsLanguage.Compression.UppercaseFirst()).Build())
                .OverwriteValueInExcelExport("compression")
                .Build()
                .AddCell(this.pdfBuilder.Add.Text().AppendMath("T").AppendMathSubscript("Ed").Append(", kN").TextStyle.Bold().Return().Action.ToolTip(this.mechanicsLanguage.Tension.UppercaseFirst()).Build())
                .OverwriteValueInExcelExport("tension")
                .Build()
                .AddCell(this.pdfBuilder.Add.Text().AppendMath("T").AppendMathSubscript("VEd").Append(", kN").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("TVEd, kN")
                .Build()
                .AddCell(this.pdfBuilder.Add.Text().AppendMath("T").AppendMathSubscript("Ed,tot").Append(", kN").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("Ttot, kN")
                .Build()
                .AddMidLine()
                .HeaderComplete();

            return this.Table;
        }

        [NotNull]
        private ITableBuilder HeaderElastic()
        {
            // Differs from the plastic header in three ways: the third group spans two columns,
            // only compression and tension are listed, and their labels carry no unit and use
            // plain rather than math base letters.
            this.Table
                .AddExcelExport()
                .AddBookmarkLocation()
                .LeftTopCorner()
                .AddTopLine()
                .AddCell(this.pdfBuilder.Add.Text($"{this.geometryLanguage.Location.UppercaseFirst()} {this.defaultLanguage.Information}").TextStyle.Size(FontSize.Normalsize).Bold().Return().Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add.Text($"{this.buildingElementsLanguage.Element.UppercaseFirst()} {this.defaultLanguage.Information}").TextStyle.Size(FontSize.Normalsize).Bold().Return().Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
                .Build()
                .AddCell(this.pdfBuilder.Add.Text($"{this.printingLanguage.BarElementsTableOfTextHeader}").TextStyle.Size(FontSize.Normalsize).Bold().Return().Build())
                .TextAlignment(HorizontalAlignment.Center)
                .ColumnSpan(2)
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
                .AddCell(this.pdfBuilder.Add.Text(this.architectureLanguage.Storey.UppercaseFirst()).TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport(this.architectureLanguage.Storey.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(this.pdfIcons.GridLineGridIcon.GetNameReference()).Width(6.0).Height(6.0).HorizontalAlignment(HorizontalAlignment.Center).Build())
                .TextAlignment(HorizontalAlignment.Center)
                .OverwriteValueInExcelExport(this.architectureLanguage.GridLine.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text(this.defaultLanguage.Name.UppercaseFirst()).TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport(this.defaultLanguage.Name.UppercaseFirst())
                .Build()
                .AddCell(this.pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(this.pdfIcons.BeamIcon.GetNameReference()).Width(6.0).Height(6.0).HorizontalAlignment(HorizontalAlignment.Center).Build())
                .Build()
                .AddCell(this.pdfBuilder.Add.Text().Append("C").AppendMathSubscript("Ed").TextStyle.Bold().Return().Action.ToolTip(this.mechanicsLanguage.Compression.UppercaseFirst()).Build())
                .OverwriteValueInExcelExport("compression")
                .Build()
                .AddCell(this.pdfBuilder.Add.Text().Append("T").AppendMathSubscript("Ed").TextStyle.Bold().Return().Action.ToolTip(this.mechanicsLanguage.Tension.UppercaseFirst()).Build())
                .OverwriteValueInExcelExport("tension")
                .Build()
                .AddMidLine()
                .HeaderComplete();

            return this.Table;
        }

        protected override int CalculateRowSpan()
        {
            // Each element takes exactly one table row here.
            return 1;
        }

        protected override void SkipCell()
        {
            // Skips a single cell, which is consistent with the row span of 1 returned above.
            this.Table.SkipCells(1);
        }

        protected override void AddForceValues(Guid elementGuid)
        {
            // Materialized once because the force cells below and, in plastic mode, Shear and
            // TensionShearJoined all enumerate it again.
            List<IFEMResult> resultsOnElement = this.unitOfWork.BarResultRepository.GetAllResultOnElement(elementGuid).ToList();
            // The two calls write the compression cell and then the tension cell, in header order
            // and coloured blue then red. Both read the axial ForceX component and differ only in
            // their flag pair.
            this.AddLoadCombinationCellValue(resultsOnElement, ForceType.ForceX, false, true, FluentPDF.Enum.Color.Blue);
            this.AddLoadCombinationCellValue(resultsOnElement, ForceType.ForceX, true, false, FluentPDF.Enum.Color.Red);

            // The T_VEd and T_Ed,tot cells are added only in plastic mode, where Columns and
            // Header made room for them.
            if (this.unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized())
            {
                this.Shear(elementGuid, resultsOnElement);
                this.TensionShearJoined(elementGuid, resultsOnElement);
            }
        }

        /// <summary>
        /// Writes the T_VEd cell: the largest Y–Z shear resultant over all load combinations,
        /// divided by the anchorage friction coefficient.
        /// </summary>
        private void Shear(Guid elementGuid, IEnumerable<IFEMResult> resultsOnElement)
        {
            var anchorage = this.anchorages.GetAnchorage(elementGuid);

            // Without an anchorage there is no friction coefficient, so the cell falls back to
            // AddShearForce(0) and nothing else is written.
            if (anchorage == null)
            {
                this.AddShearForce(0);
                return;
            }

            // Because the maximum starts at zero, only strictly positive resultants are recorded;
            // with no results the cell shows 0 and gets no tooltip.
            var maxShear = 0.0;
            var maxShearGuid = Guid.Empty;
            foreach (var result in resultsOnElement)
            {
                // Only the first line result of each combination is used, so a combination with no
                // line results makes First throw.
                var force = result.LineResults.First().Force;
                var forceY = force.Y;
                var forceZ = force.Z;
                // Shear resultant from the Y and Z components; for example, Y = 3 and Z = 4 give
                // 5.
                var resultantForce = new Point2D(forceY, forceZ).GetLength();
                if (maxShear < resultantForce)
                {
                    maxShearGuid = result.LoadCombinationGuid;
                    maxShear = resultantForce;
                }
            }

            // For example, a maximum of 5 kN and a friction coefficient of 0.5 give 10.
            var cell = this.Table.AddCell((maxShear / anchorage.GetFrictionCoefficient()).Round());

            // The 0.01 threshold keeps the tooltip off near-zero values. Above it, the loop has
            // always set maxShearGuid, so the combination lookup gets a key that came from a
            // result.
            if (Math.Pow(10, -2) < Math.Abs(maxShear))
            {
                cell.Action.ToolTip(this.unitOfWork.LoadCombinationRepository.Get(maxShearGuid).Name);
            }

            cell.Build();
        }

        /// <summary>
        /// Writes the T_Ed,tot cell: for each load combination it takes the shear resultant divided
        /// by the friction coefficient plus the positive part of the axial force, and keeps the
        /// largest total.
        /// </summary>
        private void TensionShearJoined(Guid elementGuid, IEnumerable<IFEMResult> resultsOnElement)
        {
            var anchorage = this.anchorages.GetAnchorage(elementGuid);

            // As in Shear, a missing anchorage gives a zero cell with no tooltip.
            if (anchorage == null)
            {
                this.AddShearForce(0);
                return;
            }

            var maxShear = 0.0;
            var maxShearGuid = Guid.Empty;
            var maxResultantForce = 0.0;
            var maxTension = 0.0;
            // The components of the winning combination are kept so that the tooltip can show the
            // sum the total came from.
            var frictionCoefficient = 0.0;
            foreach (var result in resultsOnElement)
            {
                var force = result.LineResults.First().Force;
                var maxY = force.Y;
                var maxZ = force.Z;
                var resultantForce = new Point2D(maxY, maxZ).GetLength();
                // A negative X adds nothing. For example, X = 2, Y = 3, Z = 4 and μ = 0.5 give 5 /
                // 0.5 + 2 = 12, while X = −2 gives 10.
                var shear = resultantForce / anchorage.GetFrictionCoefficient() + Math.Max(force.X, 0);
                if (maxShear < shear)
                {
                    maxShearGuid = result.LoadCombinationGuid;
                    maxShear = shear;
                    maxResultantForce = resultantForce;
                    frictionCoefficient = anchorage.GetFrictionCoefficient();
                    maxTension = Math.Max(force.X, 0);
                }
            }

            // No combination exceeded zero, which includes an empty result list, so there is no
            // combination name for a tooltip and zero is written instead.
            if (maxShearGuid == Guid.Empty)
            {
                this.AddShearForce(0);
                return;
            }

            var cell = this.Table.AddCell(maxShear.Round());

            if (Math.Pow(10, -2) < Math.Abs(maxShear))
            {
                // The tooltip shows the combination name on one line and, below it, the formula
                // followed by the stored values, for example 2 + 5 / 0.5 = 12.
                var tooltipText = this.pdfBuilder.Add.Text(this.unitOfWork.LoadCombinationRepository.Get(maxShearGuid).Name)
                                      .AppendLine().AppendMath("T").AppendMathSubscript("Ed").AppendEqual()
                                      .AppendMath("T").AppendMathSubscript("Ed").AppendMath(" + ").AppendMath("V").AppendMathSubscript("Ed")
                                      .Append(" / ").AppendMath("μ").AppendEqual()
                                      .Append(maxTension).AppendMath(" + ")
                                      .Append(maxResultantForce).Append(" / ")
                                      .Append(frictionCoefficient).AppendEqual().Append(maxTension + maxResultantForce / frictionCoefficient);
                // The tooltip takes the plain text of the built formula.
                cell.Action.ToolTip(tooltipText.GetText());
            }

            cell.Build();
        }
    }
}
