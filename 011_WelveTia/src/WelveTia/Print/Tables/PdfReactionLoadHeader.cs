/*
 * Builds the two-row header of a PDF table of reaction loads, whose columns depend on the print
 * format and on flags for check, element connection, normal force, shear force and constant force.
 * Create stores the flags first, because DefineColumns, both header rows and ForceColumnCellSpan
 * all read them. It then defines the columns, writes the titled top row with its separator lines,
 * writes the symbol row and closes the header. The flags and the table builder live in fields, so
 * each Create call overwrites the previous call's state, and IsForceConstant reports the value
 * from the last call.
 */
using System;
using System.Reflection;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Images;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.Interface;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Table.Layer;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

namespace WelveTia.Print.Tables
{
    public class PdfReactionLoadHeader
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly IUnitOfWork unitOfWork;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        /// <summary>
        /// Table under construction; assigned only in Create, and both header row methods use it,
        /// so they must run after DefineColumns.
        /// </summary>
        private ITableBuilder table;
        private readonly IPdfBuilder pdfBuilder;
        private bool hasNormalForce;
        private bool hasShearForce;
        private bool hasCheck;
        private bool isForceConstant;
        /// <summary>
        /// Number of coordinate columns, one each for x1, y1, x2 and y2.
        /// </summary>
        private const int CoordinateCellSpan = 4;
        protected bool IsElementConnectionVisible;

        public PdfReactionLoadHeader(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the builder with its header marked complete, so callers add data rows to the
        /// same column layout; layerName is used only to place the table.
        /// </summary>
        public ITableBuilder Create(bool isElementConnectionVisible, bool inputIsForceConstant,
            bool inputHasNormalForce, bool inputHasShearForce, bool inputHasCheck, string layerName)
        {
            IsElementConnectionVisible = isElementConnectionVisible;
            isForceConstant = inputIsForceConstant;
            hasNormalForce = inputHasNormalForce;
            hasShearForce = inputHasShearForce;
            hasCheck = inputHasCheck;
            // Must run after the flags are set, because the column count depends on hasCheck,
            // IsElementConnectionVisible and ForceColumnCellSpan.
            table = DefineColumns(layerName);

            CreateTopHeaderRow();
            CreateVariableHeaderRow();

            return table.AddMidLine().HorizontalAlignment(HorizontalAlignment.Center).HeaderComplete();
        }

        public bool IsForceConstant()
        {
            return isForceConstant;
        }
        
        private void CreateTopHeaderRow()
        {
            // checkCollumSpan becomes the index of the last column before the coordinates: 0 with
            // neither check nor connection column, 1 with one of them, 2 with both (storey at 0,
            // check at 1, connection at 2).
            var checkCollumSpan = hasCheck ? 2 : 1;

            if (!IsElementConnectionVisible)
                checkCollumSpan--;

            var forceCollumSpan = IsForceConstant() ? 1 : 2;
            var shearForceCollumSpan = ForceColumnCellSpan();
            
            table.AddTopLine();
            BuilderTopHeaderText();
            // Underlines the element group from column 0 to checkCollumSpan and the coordinate
            // group over the next four columns; with check and connection visible that is 0..2 and
            // 3..6.
            table
                .AddLineBetween().StartIndex(0).EndIndex(checkCollumSpan)
                .AddLineBetween().StartIndex(checkCollumSpan + 1).EndIndex(checkCollumSpan + CoordinateCellSpan);

            if (hasNormalForce)
                table.AddLineBetween().StartIndex(checkCollumSpan + CoordinateCellSpan + 1)
                    .EndIndex(checkCollumSpan + CoordinateCellSpan + forceCollumSpan);

            // Shear takes one column, the last force column. With a varying force and both forces,
            // shearForceCollumSpan is 3, so with checkCollumSpan 2 the line sits at index 9, after
            // normal force at 7..8.
            if (hasShearForce)
                table.AddLineBetween().StartIndex(checkCollumSpan + CoordinateCellSpan + shearForceCollumSpan)
                    .EndIndex(checkCollumSpan + CoordinateCellSpan + shearForceCollumSpan);
        }

        private void BuilderTopHeaderText()
        {
            // Counts the columns between storey and coordinates (check and connection), which the
            // Elements title spans.
            var UpperHeaderEndCellNr = 0;
            if (IsElementConnectionVisible)
                UpperHeaderEndCellNr++;
            if (hasCheck)
                UpperHeaderEndCellNr++;

            // The storey column has no title in the top row.
            table.SkipCells(1);

            if (0 < UpperHeaderEndCellNr)
            {
                if (IsElementConnectionVisible)
                {
                    // The Excel export array matches the cell's span. When the check column is
                    // present the title goes in the second slot, above the connection column, and
                    // the first slot stays empty.
                    var valueInExcell = UpperHeaderEndCellNr == 1 ? new string[1, 1] : new string[1, 2];


                    if (UpperHeaderEndCellNr == 1)
                    {
                        valueInExcell[0, 0] = elementTypesLanguage.Elements;
                    }
                    else
                    {
                        valueInExcell[0, 0] = "";
                        valueInExcell[0, 1] = elementTypesLanguage.Elements ;
                    }  
                
                    table.AddCell(pdfBuilder.Add.Text(elementTypesLanguage.Elements).TextStyle.Bold().Size(FontSize.Normalsize).Return().Build())
                        .TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(valueInExcell)
                        .ColumnSpan(UpperHeaderEndCellNr).Build();
                }
                else
                {
                    // Only the check column exists, so it is left without a title.
                    table.SkipCells(1);
                }
            }

            var headerText = geometryLanguage.Coordinates.UppercaseFirst() + ", m";
            // The Excel export gets the title in the first of the four coordinate cells and leaves
            // the other three null.
            string[,] excellHeaderText = new string[1,CoordinateCellSpan];
            excellHeaderText[0,0] = headerText;
            table.AddCell(pdfBuilder.Add.Text(headerText).TextStyle.Bold().Size(FontSize.Normalsize).Return().Build())
                .OverwriteValueInExcelExport(excellHeaderText).VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(CoordinateCellSpan).Build();

            if (hasNormalForce)
            {
                string[,] excellHeaderText2 = new string[1, IsForceConstant() ? 1 : 2];
                excellHeaderText2[0, 0] = mechanicsLanguage.NormalForce.UppercaseFirst() + ", kN/m";
                // The cell holds a nested two-column table with the embedded SVG symbol and the
                // unit; the Excel export gets a text label instead of the image.
                table.AddCell(pdfBuilder.Add.Table().AddColumn().Width(-1).DuplicateBuild(2)
                        .AddCell(pdfBuilder.Add.Images().ImageFromStream()
                            .ReadStream(Assembly.GetExecutingAssembly()
                                .GetManifestResourceStream("PREFAB.Resources.normalForce.svg"), ImageType.Svg, "normalForce")
                            .Width(5).Build())
                        .Build()
                        .AddCell(pdfBuilder.Add.Text("kN/m").TextStyle.Bold().Return().Build())
                        .Build()
                        .Build())
                    .OverwriteValueInExcelExport(excellHeaderText2)
                    .ColumnSpan(IsForceConstant() ? 1 : 2).Build();
            }

            if (hasShearForce)
                table.AddCell(pdfBuilder.Add.Table().AddColumn().Width(-1).DuplicateBuild(2)
                        .AddCell(pdfBuilder.Add.Images().ImageFromStream()
                            .ReadStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.shearForce.svg"), ImageType.Svg, "shearForce")
                            .Width(5).Build())
                        .Build()
                        .AddCell(pdfBuilder.Add.Text("kN/m").TextStyle.Bold().Return().Build())
                        .Build()
                        .Build())
                    .OverwriteValueInExcelExport(mechanicsLanguage.ShearLoad.UppercaseFirst() + ", kN/m").Build();
        }

        private ITableBuilder DefineColumns(string layerName)
        {
            IColumnBuilder column;

            // Full-size places the table on the open canvas 4 units below the last item. A4 closes
            // the canvas and continues in page flow beneath it. Other formats throw.
            switch (unitOfWork.PrintSettingsRepository.GetPrintFormat())
            {
                case PrintFormat.FullSizeFormat:
                    column = pdfBuilder.ContinueCanvas().AddTable().InsertionPoint().RelativeToLast().Offset(0, -4)
                        .RectanglePosition(LocationRectangle.LeftTop).AddToLayer(layerName);
                    break;

                case PrintFormat.A4Format:
                    // Canvas size is read before Build closes the canvas; the cursor then moves to
                    // 4 units below the canvas's bottom edge.
                    var currentSize = pdfBuilder.ContinueCanvas().GetCurrentCanvasSize();
                    pdfBuilder.ContinueCanvas().Build();
                    pdfBuilder.Set.CursorPositionPage(0, (pdfBuilder.Get.YCursorPositionPage() - currentSize.Y) - 4);
                    column = pdfBuilder.Add.Table().AddToLayer(layerName);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }


            // Column order must match the cell order of both header rows: storey, optional check,
            // optional connection, four coordinates, then the force columns.
            column.AddColumn().Width(40).TextAlignment(HorizontalAlignment.Center);

            if (hasCheck)
            {
                column.AddColumn().Width(10);
            }

            if (IsElementConnectionVisible)
                column.AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center);

            column.AddColumn().Width(15).Duplicate(CoordinateCellSpan).AddColumn().Width(25).Duplicate(ForceColumnCellSpan());

            // Full-size adds one trailing column of width 10 for which neither header row writes a
            // cell.
            switch (unitOfWork.PrintSettingsRepository.GetPrintFormat())
            {
                case PrintFormat.FullSizeFormat:
                    column.AddColumn().Width(10);
                    break;
            }
            
            return column.Build();
        }

        private void CreateVariableHeaderRow()
        {
            table.NewRow();
            
            table.AddCell(architectureLanguage.Storey.UppercaseFirst()).TextAlignment(HorizontalAlignment.Center).Build();

            if (hasCheck)
            {
                // The check column stays empty in this row as well.
                table.SkipCells(1);
            }

            if (IsElementConnectionVisible)
            {
                table.AddCell(printingLanguage.ConnectedTo).TextAlignment(HorizontalAlignment.Center).Build();
            }
            
            table.AddCell("").AppendMath("x").AppendMathSubscript("1").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell("").AppendMath("y").AppendMathSubscript("1").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell("").AppendMath("x").AppendMathSubscript("2").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell("").AppendMath("y").AppendMathSubscript("2").TextAlignment(HorizontalAlignment.Right).Build();

            // A constant force needs only q; a varying force shows a start value and an end value
            // in two columns.
            if (hasNormalForce)
                if (IsForceConstant())
                    table.AddCell("").AppendMath("q").Build();
                else
                    table.AddCell("").AppendMath("q").AppendSubScript("1").Build()
                        .AddCell("").AppendMath("q").AppendSubScript("´2").Build();

            if (hasShearForce)
                table.AddCell("").AppendMath("v").Build();
        }

        /// <summary>
        /// 2 columns for a varying force, 1 for a constant one, plus one for shear when both forces
        /// are shown; varying with both gives 3. With neither force, 1 or 2 columns are still
        /// reserved.
        /// </summary>
        private int ForceColumnCellSpan()
        {
            var span = 2;
            if (IsForceConstant())
                span = 1;
            if (hasNormalForce && hasShearForce)
                span++;

            return span;
        }
    }
}
