/*
 * Prints a PDF table listing every line load in the context, grouped by the element it is assigned
 * to, with its end coordinates, end values and rounded force and moment resultants, then a final
 * row with the summed resultants. The base table class drives the calls: Rows resets the running
 * sums, writes the subsection heading and fills one row per load while adding each row's force and
 * moment to the sums. ContextAfterTable then starts a new table with the same columns and writes
 * only the sum row. Column indices are shared by all builders: 0 element, 1–6 coordinates, 7–8
 * load values, 9–11 force, 12–14 moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Text.Style;
using PREFAB.Print.Tables;
using Enum = FluentPDF.Enum;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables.Loads
{
    public class LineLoadEquilibriumTable : PdfTable<IList<ILineLoad3D>>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Running totals of the rounded force and moment of each printed row. Rows fills them and
        /// CreateSum reads them, so Rows must run before ContextAfterTable for the totals to match
        /// the table.
        /// </summary>
        private Point3D sumForce;
        private Point3D sumMoment;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        
        public LineLoadEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Rows calls Context.First(), which throws on an empty list, so a table is only meaningful
        /// when this returns true.
        /// </summary>
        public override bool AnyContent() => Context.Any();

        public override ITableBuilder Columns()
        {
            // Stores the new builder in Table, because Header, Rows and CreateSum all write to
            // Table rather than to a returned value.
            Table = DefineColumns();
            return Table;
        }

        public override ITableBuilder Header()
        {
            BuilderTopHeaderText();
            // Each start/end pair draws a rule under one header group, matching the spans of the
            // top header row: 1, 6, 2, 3 and 3 cells.
            Table
                .AddLineBetween()
                .StartIndex(0)
                .EndIndex(0)
                .AddLineBetween()
                .StartIndex(1)
                .EndIndex(6)
                .AddLineBetween()
                .StartIndex(7)
                .EndIndex(8)
                .AddLineBetween()
                .StartIndex(9)
                .EndIndex(11)
                .AddLineBetween()
                .StartIndex(12)
                .EndIndex(14);
            // Adds the second header row with one symbol per column, fifteen cells in all.
            CreateVariableHeaderRow();
            return Table;
        }
        
        public override ITableBuilder Rows()
        {
            // Sums start at zero for every Rows call, so totals from an earlier load case do not
            // carry over.
            Reset();
            // The section reference is built from the first load's case Guid, so every load in
            // Context is expected to share one load case.
            pdfBuilder.Add
                .Section(Enum.SectionType.SubSection)
                .Append($"{mechanicsLanguage.LineLoads.UppercaseFirst()}")
                .ReferenceForThis($"LineLoad{Context.First().LoadCaseGuid}")
                .AddToDocumentHere();
            AddRows(Context);
                
            return Table;
        }

        public override void ContextAfterTable()
        {
            // Replaces the row table with a fresh one built on the same column layout, so the sum
            // row lands in a table of its own below the rows.
            Table = Columns();
            Table.HeaderComplete().HorizontalAlignment(Enum.HorizontalAlignment.Center);
            CreateSum();
            Table.AddToDocumentHere();
        }

        private void Reset()
        {
            sumForce = new Point3D();
            sumMoment = new Point3D();
        }
        
        private void AddRows(IEnumerable<ILineLoad3D> lineLoads)
        {   
            // OrderBy is stable, so loads on the same element keep their order from Context.
            var list = lineLoads.OrderBy(x => x.AssignedToElementGuid).ToList();
            // Elements come out sorted by name, which sets the row order. A load whose
            // AssignedToElementGuid matches no element in the repository gets no row and adds
            // nothing to the sums.
            foreach (var element in unitOfWork.ElementRepository.GetAll().OrderBy(x => x.Name))
            {
                // The rounding below is done on the objects that DeepCopy returns, not on the
                // loads in Context.
                foreach (var lineLoadCopy in list.Where(x => x.AssignedToElementGuid == element.Guid).ToList().DeepCopy())
                {
                    // Only Force-type loads get a force resultant; any other load type shows a
                    // zero force vector and adds zero to sumForce.
                    var force = lineLoadCopy.LoadType == LoadType.Force
                        ? lineLoadCopy.GetResultantVector().DeepCopy().RoundToDecisive(3)
                        : new Point3D();
                    // The moment is taken about the origin for every load type, so a non-force
                    // load can still have a moment.
                    var moment = lineLoadCopy.GetMomentAroundPoint(new Point3D()).DeepCopy().RoundToDecisive(3);
                    
                    // Rounding the endpoints to three decimals changes only the printed
                    // coordinates; force and moment were already taken from the unrounded
                    // geometry.
                    lineLoadCopy.Start.RoundToDecisive(3);
                    lineLoadCopy.End.RoundToDecisive(3);
                    // The cells must be added in this exact order to fill columns 0–14 under the
                    // headers.
                    Table.AddCell(element.Name).Build()
                        .AddCell(lineLoadCopy.Start.X).Build()
                        .AddCell(lineLoadCopy.Start.Y).Build()
                        .AddCell(lineLoadCopy.Start.Z).Build()
                        .AddCell(lineLoadCopy.End.X).Build()
                        .AddCell(lineLoadCopy.End.Y).Build()
                        .AddCell(lineLoadCopy.End.Z).Build()
                        .AddCell(lineLoadCopy.StartValue).Build()
                        .AddCell(lineLoadCopy.EndValue).Build()
                        .AddCell(force.X).Build()
                        .AddCell(force.Y).Build()
                        .AddCell(force.Z).Build()
                        .AddCell(moment.X).Build()
                        .AddCell(moment.Y).Build()
                        .AddCell(moment.Z).Build();
                    // The rounded row values are summed, so the total matches the printed figures
                    // before its own final rounding. For example, 1.234 and 2.000 give 3.234.
                    sumForce.Add(force);
                    sumMoment.Add(moment);
                }
            }
        }

        private ITableBuilder DefineColumns()
        {
            // Column 0 gets width 43 and centred text. The next widths, 14 and then 17, must add
            // up to the fifteen columns that the header spans and sum row indices assume.
            return pdfBuilder.Add.Table()
                .AddColumn().Width(43)
                .TextAlignment(Enum.HorizontalAlignment.Center)
                .AddColumn().Width(14)
                .Duplicate(8)
                .AddColumn().Width(17)
                .DuplicateBuild(6);
        }

        private void CreateVariableHeaderRow()
        {
            // The subscripts follow the column groups: 1 and 2 mark the start and end points, and
            // the force and moment cells carry the axis.
            Table.AddCell(printingLanguage.ConnectedTo.UppercaseFirst())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").AppendMathSubscript("1").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").AppendMathSubscript("1").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").AppendMathSubscript("1").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").AppendMathSubscript("2").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").AppendMathSubscript("2").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").AppendMathSubscript("2").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("q").AppendMathSubscript("1,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("q").AppendMathSubscript("2,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("x,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("y,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z,Ek").GetText())
                .Build()
                .AddBottomLine();
        }
        
        private void BuilderTopHeaderText()
        {
            // The column spans 1 + 6 + 2 + 3 + 3 add up to the fifteen defined columns; a change
            // here must match the column definitions and the rules drawn in Header.
            Table
                .AddTopLine()
                .AddCell(pdfBuilder.Add.Text($"{elementTypesLanguage.Element}")
                    .TextStyle.Bold()
                    .Size(Enum.FontSize.Normalsize)
                    .Return()
                    .Build())
                .TextAlignment(Enum.HorizontalAlignment.Center)
                .Build()
                .AddCell(pdfBuilder.Add.Text($"{geometryLanguage.Coordinates.UppercaseFirst()}, m")
                    .TextStyle.Bold()
                    .Size(Enum.FontSize.Normalsize)
                    .Return()
                    .Build())
                .VerticalAlignment(Enum.VerticalAlignment.Middle)
                .ColumnSpan(6)
                .Build()
                .AddCell(pdfBuilder.Add.Text($"{mechanicsLanguage.Load.UppercaseFirst()}, kN/m")
                    .TextStyle.Bold()
                    .Size(Enum.FontSize.Normalsize)
                    .Return()
                    .Build())
                .VerticalAlignment(Enum.VerticalAlignment.Middle)
                .ColumnSpan(2)
                .Build()
                .AddCell(pdfBuilder.Add.Text($"{mechanicsLanguage.Force.UppercaseFirst()} {mechanicsLanguage.Resultant}, kN")
                    .TextStyle.Bold()
                    .Size(Enum.FontSize.Normalsize)
                    .Return()
                    .Build())
                .VerticalAlignment(Enum.VerticalAlignment.Middle)
                .ColumnSpan(3)
                .Build()
                .AddCell(pdfBuilder.Add.Text($"{mechanicsLanguage.Moment.UppercaseFirst()} {mechanicsLanguage.Resultant}, kNm")
                    .TextStyle.Bold()
                    .Size(Enum.FontSize.Normalsize)
                    .Return()
                    .Build())
                .VerticalAlignment(Enum.VerticalAlignment.Middle)
                .ColumnSpan(3)
                .Build();
        }

        private void CreateSum()
        {
            // Rounds the totals once more, because summing three-decimal values can leave
            // floating-point residue.
            sumForce.RoundToDecisive(3);
            sumMoment.RoundToDecisive(3);
            // Skipping eight cells puts the Σ label in column 8, right before the force columns
            // 9–11 and moment columns 12–14. The group rules are then drawn twice, with
            // SkipCells(14) in between, so that the same force and moment groups get a second set
            // of lines.
            Table.AddTopLine()
                .SkipCells(8)
                .AddCell("Σ=")
                .TextAlignment(Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell(sumForce.X)
                .TextAlignment(Enum.HorizontalAlignment.Left)
                .Build()
                .AddCell(sumForce.Y)
                .TextAlignment(Enum.HorizontalAlignment.Left)
                .Build()
                .AddCell(sumForce.Z)
                .TextAlignment(Enum.HorizontalAlignment.Left)
                .Build()
                .AddCell(sumMoment.X)
                .TextAlignment(Enum.HorizontalAlignment.Left)
                .Build()
                .AddCell(sumMoment.Y)
                .TextAlignment(Enum.HorizontalAlignment.Left)
                .Build()
                .AddCell(sumMoment.Z)
                .TextAlignment(Enum.HorizontalAlignment.Left)
                .Build()
                .AddLineBetween()
                .StartIndex(9)
                .EndIndex(11)
                .AddLineBetween()
                .StartIndex(12)
                .EndIndex(14)
                .SkipCells(14).AddLineBetween()
                .StartIndex(9)
                .EndIndex(11)
                .AddLineBetween()
                .StartIndex(12)
                .EndIndex(14);
        }
    }
}
