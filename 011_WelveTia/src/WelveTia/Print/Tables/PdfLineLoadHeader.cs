/*
 * Builds the two-row header of a PDF table of line loads, on a table builder handed in by the
 * caller. Create stores the force type and the constant-force flag, writes a top row of group
 * titles (elements, coordinates in m, and a force group with an embedded SVG icon and unit), then
 * a second row of column symbols, and closes the header. Both rows read the state set by Create,
 * so the private helpers only work after it has stored that state. The column spans the helpers
 * compute must agree between the two rows.
 */
using System;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using FluentPDF.File;
using FluentPDF.Images;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using iText.Layout.Element;

namespace WelveTia.Print.Tables
{
    public class PdfLineLoadHeader
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Target table for the header. Each Create call overwrites it, together with the two
        /// fields below.
        /// </summary>
        private ITableBuilder table;

        /// <summary>
        /// True gives a single force column headed by the force letter. False gives two columns,
        /// with subscripts 1 and 2.
        /// </summary>
        private bool isForceConstant;
        /// <summary>
        /// Chooses the icon, Excel label, unit and letter of the force group. Only ForceX, ForceY
        /// and MomentZ are handled.
        /// </summary>
        private ForceType forceType;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfLineLoadHeader(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }


        /// <summary>
        /// Stores the arguments in fields first, because every helper below reads them. It then
        /// writes the title row and the symbol row, adds the rule under the header, centers it and
        /// ends the header on the returned builder. The element-connection flag adds one column to
        /// both rows, so both calls get this method's same argument.
        /// </summary>
        public ITableBuilder Create(
            ITableBuilder tableBuilder,
            bool inputIsForceConstant,
            ForceType inputForceType,
            bool isElementConnectionVisible)
        {
            isForceConstant = inputIsForceConstant;
            forceType = inputForceType;
            table = tableBuilder;

            CreateTopHeaderRow(isElementConnectionVisible);
            CreateVariableHeaderRow(isElementConnectionVisible);

            return table
                .AddMidLine()
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .HeaderComplete();
        }

        /// <summary>
        /// Returns the flag stored by the latest Create call. Before any call it is false, the
        /// field's default.
        /// </summary>
        public bool IsForceConstant()
        {
            return isForceConstant;
        }

        private void CreateTopHeaderRow(bool isElementConnectionVisible)
        {
            // Column layout, for example with element connections shown and a non-constant force:
            // storey at 0, elements at 1, coordinates at 2 to 5, force at 6 to 7.
            var storeyColumns = 1;
            var coordinateCellSpan = 4;
            var forceCellSpan = ForceColumnCellSpan();

            table
                .AddTopLine();

            // BuilderTopHeaderText checks the flag itself, so the raised storey count below is
            // only needed for the rule segments.
            BuilderTopHeaderText(coordinateCellSpan, isElementConnectionVisible);

            if (isElementConnectionVisible)
            {
                storeyColumns++;
            }

            // Rule under the leading columns: index 0 alone, or 0 to 1 when the elements column is
            // shown.
            table
                .AddLineBetween()
                .StartIndex(0)
                .EndIndex(storeyColumns - 1)
                .AddLineBetween();

            // Rule under the coordinate group, four columns right after the leading ones: for
            // example 1 to 4 without elements, or 2 to 5 with them.
            table
                .AddLineBetween()
                .StartIndex(storeyColumns)
                .EndIndex(coordinateCellSpan + storeyColumns - 1);

            // Rule under the force group, one or two columns after the coordinates: for example 5
            // alone for a constant force without elements, or 6 to 7 for a non-constant one with
            // elements.
            table
                .AddLineBetween()
                .StartIndex(coordinateCellSpan + storeyColumns)
                .EndIndex(coordinateCellSpan + forceCellSpan + storeyColumns - 1);
        }

        private void BuilderTopHeaderText(int coordinateCellSpan, bool isElementConnectionVisible)
        {
            // The storey column has no group title, so its top cell stays empty; the storey label
            // appears only in the second row.
            table.SkipCells(1);

            if (isElementConnectionVisible)
            {
                table
                    .AddCell(pdfBuilder.Add.Text(elementTypesLanguage.Elements)
                        .TextStyle
                        .Bold()
                        .Size(FluentPDF.Enum.FontSize.Normalsize)
                        .Return()
                        .Build())
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .Build();
            }

            // The array given for the Excel export has one row and one slot per spanned column,
            // and only its first slot holds text.
            var overwriteValueInExcelExport = new string[1, 4];
            overwriteValueInExcelExport[0, 0] = geometryLanguage.Coordinates.UppercaseFirst() + ", m";
            table
                .AddCell(pdfBuilder.Add.Text(geometryLanguage.Coordinates.UppercaseFirst() + ", m")
                    .TextStyle
                    .Bold()
                    .Size(FluentPDF.Enum.FontSize.Normalsize)
                    .Return()
                    .Build())
                .OverwriteValueInExcelExport(overwriteValueInExcelExport)
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                .ColumnSpan(coordinateCellSpan)
                .Build();

            // Each handled force type gets a nested table that spans the force columns and holds
            // an SVG icon from the assembly's embedded resources plus a bold unit. Its Excel array
            // carries only a text label with the unit, in the first slot. A force type outside the
            // three adds no cell here, and ForceLetter then throws while the second row is being
            // written.
            if (forceType == ForceType.ForceY)
            {
                var overwriteItArray = new string[1, ForceColumnCellSpan()];
                overwriteItArray[0, 0] = mechanicsLanguage.NormalForce.UppercaseFirst() + ", kN/m";
                table
                    .AddCell(pdfBuilder.Add
                        .Table()
                        .AddColumn()
                        .Width(-1)
                        .DuplicateBuild(2)
                        .AddCell(pdfBuilder.Add.Images()
                            .ImageFromStream()
                            .ReadStream(
                                System.Reflection.Assembly.GetExecutingAssembly()
                                    .GetManifestResourceStream("PREFAB.Resources.normalForce.svg"),
                                FluentPDF.Enum.ImageType.Svg,
                                "normalForce")
                            .Width(5)
                            .Build())
                        .Build()
                        .AddCell(pdfBuilder.Add
                            .Text("kN/m")
                            .TextStyle
                            .Bold()
                            .Size(FluentPDF.Enum.FontSize.large)
                            .Return()
                            .Build()
                        .Build())
                        .Build()
                        .Build())
                    .OverwriteValueInExcelExport(overwriteItArray)
                    .ColumnSpan(ForceColumnCellSpan())
                    .Build();
            }

            else if (forceType == ForceType.ForceX)
            {
                var overwriteItArray = new string[1, ForceColumnCellSpan()];
                overwriteItArray[0, 0] = mechanicsLanguage.ShearLoad.UppercaseFirst() + ", kN/m";
                table
                    .AddCell(pdfBuilder.Add
                        .Table()
                        .AddColumn()
                        .Width(-1)
                        .DuplicateBuild(2)
                        .AddCell(pdfBuilder.Add.Images()
                            .ImageFromStream()
                            .ReadStream(
                                System.Reflection.Assembly.GetExecutingAssembly()
                                    .GetManifestResourceStream("PREFAB.Resources.shearForce.svg"),
                                FluentPDF.Enum.ImageType.Svg,
                                "shearForce")
                            .Width(5)
                            .Build())
                        .Build()
                        .AddCell(pdfBuilder.Add
                            .Text("kN/m")
                            .TextStyle
                            .Bold()
                            .Size(FluentPDF.Enum.FontSize.large)
                            .Return()
                            .Build()
                        .Build())
                        .Build()
                        .Build())
                    .OverwriteValueInExcelExport(overwriteItArray)
                    .ColumnSpan(ForceColumnCellSpan())
                    .Build();
            }

            else if (forceType == ForceType.MomentZ)
            {
                var overwriteItArray = new string[1, ForceColumnCellSpan()];
                // The moment group uses kNm/m in both the label and the cell text, where the two
                // force groups use kN/m.
                overwriteItArray[0, 0] = mechanicsLanguage.Moment.UppercaseFirst() + ", kNm/m";
                table
                    .AddCell(pdfBuilder.Add
                        .Table()
                        .AddColumn()
                        .Width(-1)
                        .DuplicateBuild(2)
                        .AddCell(pdfBuilder.Add.Images()
                            .ImageFromStream()
                            .ReadStream(
                                System.Reflection.Assembly.GetExecutingAssembly()
                                    .GetManifestResourceStream("PREFAB.Resources.lineMoment.svg"),
                                FluentPDF.Enum.ImageType.Svg,
                                "lineMoment")
                            .Width(5)
                            .Build())
                        .Build()
                        .AddCell(pdfBuilder.Add
                            .Text("kNm/m")
                            .TextStyle
                            .Bold()
                            .Size(FluentPDF.Enum.FontSize.large)
                            .Return()
                            .Build()
                        .Build())
                        .Build()
                        .Build())
                    .OverwriteValueInExcelExport(overwriteItArray)
                    .ColumnSpan(ForceColumnCellSpan())
                    .Build();
            }

            // Ends the title row so that the symbol cells start a new row.
            table.NewRow();
        }

        private void CreateVariableHeaderRow(bool isElementConnectionVisible)
        {
            // Cells must follow the top row's column order: storey, the optional element start -
            // end, four coordinate symbols, then the force columns.
            table.AddCell(architectureLanguage.Storey.UppercaseFirst()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build();

            if (isElementConnectionVisible)
            {
                table.AddCell(geometryLanguage.Start.UppercaseFirst() + " - " + geometryLanguage.End).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build();
            }

            // Coordinates x1, y1, x2, y2 of points 1 and 2: exactly four cells, to match the
            // coordinate span of the top row.
            table.AddCell("")
                .AppendMath("x")
                .AppendMathSubscript("1")
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell("")
                .AppendMath("y")
                .AppendMathSubscript("1")
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell("")
                .AppendMath("x")
                .AppendMathSubscript("2")
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell("")
                .AppendMath("y")
                .AppendMathSubscript("2")
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build();

            var forzeLetter = ForceLetter();

            // Mirrors ForceColumnCellSpan: one unsubscripted cell when the force is constant,
            // otherwise the letter with subscripts 1 and 2. This keeps the number of force cells
            // equal to the top row's force span.
            if (IsForceConstant())
            {
                table
                    .AddCell("")
                    .AppendMath(forzeLetter)
                    .Build();
            }
            else
            {
                table
                    .AddCell("")
                    .AppendMath(forzeLetter)
                    .AppendMathSubscript("1")
                    .Build()
                    .AddCell("")
                    .AppendMath(forzeLetter)
                    .AppendMathSubscript("2")
                    .Build();
            }
        }

        /// <summary>
        /// Width of the force group in columns. It sets the title span, the size of its Excel array
        /// and the extent of the rule under it.
        /// </summary>
        private int ForceColumnCellSpan()
        {
            if (IsForceConstant())
            {
                return 1;
            }

            return 2;
        }

        /// <summary>
        /// Maps the force type to its symbol in the second row. Any other type throws
        /// ArgumentOutOfRangeException, after the storey and coordinate cells of that row are
        /// already written, leaving the header partly built.
        /// </summary>
        private string ForceLetter()
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return "v";
                case ForceType.ForceY:
                    return "q";
                case ForceType.MomentZ:
                    return "m";
            }

            throw new ArgumentOutOfRangeException();
        }
    }
}
