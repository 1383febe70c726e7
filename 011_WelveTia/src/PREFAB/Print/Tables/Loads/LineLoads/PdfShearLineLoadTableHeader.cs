/*
 * Builds the two-row header of the shear line load table. The top row groups the columns under
 * titles, and the second row labels each column. Create stores the given builder in a field, and
 * every helper writes to that field, so the helpers must run only through Create. The print
 * calculation checks setting adds one column to the left block, and both rows must read the same
 * value or the columns will not line up. Create ends by drawing a middle line, centring the header
 * and marking it complete.
 */
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.HorizontalLine;
using iText.Layout.Element;
using MoreLinq;
using Common.Language.Architecture;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Common.ExtensionMethods;

namespace PREFAB.Print.Tables.Loads.LineLoads
{
    public class PdfShearLineLoadTableHeader
    {
        /// <summary>
        /// Number of coordinate columns (x1, y1, x2, y2). It is used for the title span, the Excel
        /// export array and the line indices.
        /// </summary>
        private const int CoordinateCellSpan = 4;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Replaced on every Create call and read by all private helpers.
        /// </summary>
        private ITableBuilder table;
        
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfShearLineLoadTableHeader(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The top row must be built before the variable row because NewRow in BuilderTopHeaderText
        /// is what starts the second row.
        /// </summary>
        public ITableBuilder Create(ITableBuilder tableBuilder)
        {
            table = tableBuilder;
            
            CreateTopHeaderRow();
            
            CreateVariableHeaderRow();

            
            
            return table
                .AddMidLine()
                .HorizontalAlignment(HorizontalAlignment.Center)
                .HeaderComplete();
        }
        
        private void CreateTopHeaderRow()
        {
            // Width of the left block: 2 columns normally, or 3 when calculation checks are
            // printed.
            int startSpanning = 2;
            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                startSpanning++;
            }
            
            table.AddTopLine();
            
            BuilderTopHeaderText();
            
            
            // With checks on, lines cover columns 0–2, 3–6 and 7. With checks off, they cover 0–1,
            // 2–5 and 6. These match the Elements, Coordinates and shear load groups.
            table.AddLineBetween()
                .StartIndex(0)
                .EndIndex(startSpanning - 1)
                .AddLineBetween();
            
            
            table.AddLineBetween()
                .StartIndex(startSpanning)
                .EndIndex(startSpanning + CoordinateCellSpan - 1);
            
            
            
            table.AddLineBetween()
                .StartIndex(startSpanning + CoordinateCellSpan)
                .EndIndex(startSpanning + CoordinateCellSpan);
        }

        private void BuilderTopHeaderText()
        {
            // The first column has no top title. The Elements cell covers the remaining left
            // columns: 1 column, or 2 with checks on.
            table.SkipCells(1);
            
            table.AddCell(pdfBuilder.Add
                    .Text(elementTypesLanguage.Elements)
                    .TextStyle.Bold()
                    .Size(FontSize.Normalsize)
                    .Return()
                    .Build())
                .ColumnSpan(unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks() ? 2 : 1)
                .TextAlignment(HorizontalAlignment.Center)
                .Build();

            // Only the first of the four export cells is filled. The other three stay null, so in
            // the Excel export the coordinate title appears once, above four columns.
            string[,] exportCoordinates = new string[1, CoordinateCellSpan];
            exportCoordinates[0, 0] = Common.ExtensionMethods.ExtensionMethods.UppercaseFirst(geometryLanguage.Coordinates) + ", m";
            
            table.AddCell(pdfBuilder.Add
                    .Text(Common.ExtensionMethods.ExtensionMethods.UppercaseFirst(geometryLanguage.Coordinates) + ", m")
                    .TextStyle.Bold()
                    .Size(FontSize.Normalsize)
                    .Return()
                    .Build())
                .OverwriteValueInExcelExport(exportCoordinates)
                .VerticalAlignment(VerticalAlignment.Bottom)
                .ColumnSpan(CoordinateCellSpan)
                .Build();
            
            // The shear column header is a nested table holding the embedded shearForce SVG and a
            // "kN/m" label. In the Excel export it is replaced by plain text giving the shear load
            // name and its unit.
            table.AddCell(pdfBuilder.Add.Table()
                .AddColumn().Width(-1)
                .DuplicateBuild(2)
                .AddCell(pdfBuilder.Add
                        .Images()
                        .ImageFromStream()
                        .ReadStream(System.Reflection.Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream("PREFAB.Resources.shearForce.svg"), 
                            ImageType.Svg, "shearForce")
                        .Width(5)
                        .Build())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("kN/m")
                    .TextStyle.Bold()
                    .Size(FontSize.Footnotesize)
                    .Return()
                    .Build())
                .Build()
                .Build())
                .OverwriteValueInExcelExport(mechanicsLanguage.ShearLoad.UppercaseFirst() + ", kN/m")
                .Build();
            
            // Ends the top row so that the column labels start on a new row.
            table.NewRow();
        }

        private void CreateVariableHeaderRow()
        {
            // With checks on, the column labels are Storey, an empty cell, ConnectedTo, x1, y1,
            // x2, y2 and v, which is 8 columns. With checks off, they fill 7 columns. Either way
            // this matches the top row widths of 3 + 4 + 1 and 2 + 4 + 1.
            table.AddCell(architectureLanguage.Storey.UppercaseFirst()).TextAlignment(HorizontalAlignment.Center).Build();
            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                table.SkipCells(1);
            }
            table.AddCell(printingLanguage.ConnectedTo).TextAlignment(HorizontalAlignment.Center).Build();
            // Each coordinate label starts as an empty text cell with a math symbol and subscript
            // added, and is right-aligned.
            table.AddCell("").AppendMath("x").AppendMathSubscript("1").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell("").AppendMath("y").AppendMathSubscript("1").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell("").AppendMath("x").AppendMathSubscript("2").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell("").AppendMath("y").AppendMathSubscript("2").TextAlignment(HorizontalAlignment.Right).Build();
            // Labels the single column under the shear load header.
            table.AddCell("").AppendMath("v").Build();
        }
        
        
    }
}
