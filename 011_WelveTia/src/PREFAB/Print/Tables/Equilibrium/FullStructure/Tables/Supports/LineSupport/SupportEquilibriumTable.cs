/*
 * Renders a PDF table of support reactions for one load combination, with three force and three
 * moment components per row and a closing total row. Columns builds the eight-column layout and
 * Header adds a two-level heading. Each AddResult call then writes a direction cell and six
 * component cells, and adds that reaction to the context's SumReactions. ContextAfterTable must
 * run after every AddResult call, because it starts a fresh table with the same columns and writes
 * those accumulated totals as the Σ row.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads;
using FluentPDF;
using FluentPDF.Enum;
using FluentPDF.File;
using JetBrains.Annotations;
using WelveTia.Services.Supports.Objects;
using Common.Enum;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;


namespace PREFAB.Print.Tables.Equilibrium.FullStructure.Tables.Supports.LineSupport;

[UsedImplicitly]
public abstract class SupportEquilibriumTable<TContext> : PdfTable<TContext>
    where TContext : SupportEquilibriumTableContext {
    private readonly IPdfBuilder pdfBuilder;
    private readonly MechanicsLanguage mechanicsLanguage = new();
    private readonly GeometryLanguage geometryLanguage = new();
    private readonly DefaultLanguage defaultLanguage = new();

    protected SupportEquilibriumTable(IPdfBuilder pdfBuilder) {
        this.pdfBuilder = pdfBuilder;
    }

    /// <summary>
    /// Assigns the new builder to Table, so every call, including the one in ContextAfterTable,
    /// replaces the table that was being built.
    /// </summary>
    public override FluentPDF.Table.ITableBuilder Columns() {
        var tableBuilder = pdfBuilder.Add.Table();
        Table = tableBuilder
                .AddColumn()
                .Width(30)
                .TextAlignment(HorizontalAlignment.Left)
                .AddColumn()
                .Width(20)
                .DuplicateBuild(7);

        return Table.HorizontalAlignment(HorizontalAlignment.Left);
    }

    /// <summary>
    /// The top row skips two cells and spans columns 2–4 for forces and 5–7 for moments, and the
    /// line-between calls underline exactly those two groups; the second row then labels all eight
    /// columns.
    /// </summary>
    public override FluentPDF.Table.ITableBuilder Header() {
        BuilderTopHeaderText();
        Table
            .AddLineBetween().StartIndex(2).EndIndex(4)
            .AddLineBetween().StartIndex(5).EndIndex(7);

        CreateVariableHeaderRow();
        Table.HeaderComplete();

        return Table;
    }

    /// <summary>
    /// Runs once the rows are written: Columns replaces Table, HeaderComplete is called with no
    /// header rows, and the sum row becomes a separate table placed at the current document
    /// position.
    /// </summary>
    public override void ContextAfterTable() {
        Table = Columns();
        Table.HeaderComplete().HorizontalAlignment(HorizontalAlignment.Left);
        CreateSum();
        Table.AddToDocumentHere();
    }

    internal void AddResult(ISupportWithLoadCombinationResult support, DirectionEnum direction) {
        var forcesDirection = support.GetForcesDirections(direction);
        // The sum receives the reaction before any rounding, so totals are built from unrounded
        // values and are rounded only in CreateSum.
        Context.SumReactions.Add(forcesDirection);

        // Rounding is applied to the DeepCopy results rather than to forcesDirection, which the
        // sum already holds; 3 is passed to RoundToDecisive, as in CreateSum.
        var force = forcesDirection.Force.DeepCopy().RoundToDecisive(3);
        var moment = forcesDirection.Moment.DeepCopy().RoundToDecisive(3);

        // Seven cells: the coloured direction letter, then Qx, Qy, Qz, Mx, My and Mz, matching
        // header columns 1–7.
        Table
            .AddCell(GetStringForceType(direction))
            .Build()
            .AddCell(force.X)
            .Build()
            .AddCell(force.Y)
            .Build()
            .AddCell(force.Z)
            .Build()
            .AddCell(moment.X)
            .Build()
            .AddCell(moment.Y)
            .Build()
            .AddCell(moment.Z)
            .Build();
    }

    /// <summary>
    /// Maps X, Y and Z to a red, green or blue letter; any other DirectionEnum value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    protected BlockElementAction GetStringForceType(DirectionEnum directionEnum) {
        var textToBeAdded = pdfBuilder.Add.Text();

        return directionEnum switch {
            DirectionEnum.X => textToBeAdded.Append("X")
                                            .TextStyle.Color(FluentPDF.Enum.Color.Red)
                                            .Return()
                                            .Build(),

            DirectionEnum.Y => textToBeAdded.Append("Y")
                                            .TextStyle.Color(FluentPDF.Enum.Color.Green)
                                            .Return()
                                            .Build(),

            DirectionEnum.Z => textToBeAdded.Append("Z")
                                            .TextStyle.Color(FluentPDF.Enum.Color.Blue)
                                            .Return()
                                            .Build(),
            _ => throw new ArgumentOutOfRangeException(nameof(directionEnum), directionEnum, null)
        };
    }

    /// <summary>
    /// Each Q and M symbol carries the subscript Ek after its axis, and the row ends with a bottom
    /// line that closes the heading.
    /// </summary>
    private void CreateVariableHeaderRow() {
        Table
            .AddCell(defaultLanguage.Name.UppercaseFirst())
            .Build()
            .AddCell(geometryLanguage.Direction.UppercaseFirst())
            .Build()
            .AddCell(pdfBuilder
                     .Add.Text("")
                     .AppendMath("Q")
                     .AppendMathSubscript("x,Ek")
                     .GetText())
            .Build()
            .AddCell(pdfBuilder
                     .Add.Text("")
                     .AppendMath("Q")
                     .AppendMathSubscript("y,Ek")
                     .GetText())
            .Build()
            .AddCell(pdfBuilder
                     .Add.Text("")
                     .AppendMath("Q")
                     .AppendMathSubscript("z,Ek")
                     .GetText())
            .Build()
            .AddCell(pdfBuilder
                     .Add.Text("")
                     .AppendMath("M")
                     .AppendMathSubscript("x,Ek")
                     .GetText())
            .Build()
            .AddCell(pdfBuilder
                     .Add.Text("")
                     .AppendMath("M")
                     .AppendMathSubscript("y,Ek")
                     .GetText())
            .Build()
            .AddCell(pdfBuilder
                     .Add.Text("")
                     .AppendMath("M")
                     .AppendMathSubscript("z,Ek")
                     .GetText())
            .Build()
            .AddBottomLine();
    }

    /// <summary>
    /// Units are appended to the labels as text, kN for the force group and kNm for the moment
    /// group; the two skipped cells leave the name and direction columns empty.
    /// </summary>
    private void BuilderTopHeaderText() {
        Table
            .AddTopLine()
            .SkipCells(2)
            .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Force.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kN").TextStyle.Bold().Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
            .VerticalAlignment(VerticalAlignment.Middle)
            .ColumnSpan(3)
            .Build()
            .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Moment.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kNm").TextStyle.Bold().Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
            .VerticalAlignment(VerticalAlignment.Middle)
            .ColumnSpan(3)
            .Build();
    }

    private void CreateSum() {
        var sumReaction = Context.SumReactions;
        // RoundToDecisive is called on the context's own Force and Moment, so this must run only
        // after every AddResult call has added its reaction.
        sumReaction.Force.RoundToDecisive(3);
        sumReaction.Moment.RoundToDecisive(3);

        // Σ= sits right-aligned in the direction column after one skipped cell; the group lines
        // are then drawn twice, once on each side of a further skipped cell.
        Table
            .AddTopLine()
            .SkipCells(1)
            .AddCell("Σ=")
            .TextAlignment(HorizontalAlignment.Right)
            .Build()
            .AddCell(sumReaction.Force.X)
            .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .AddCell(sumReaction.Force.Y)
            .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .AddCell(sumReaction.Force.Z)
            .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .AddCell(sumReaction.Moment.X)
            .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .AddCell(sumReaction.Moment.Y)
            .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .AddCell(sumReaction.Moment.Z)
            .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .AddLineBetween().StartIndex(2).EndIndex(4)
            .AddLineBetween().StartIndex(5).EndIndex(7)
            .SkipCells(1)
            .AddLineBetween().StartIndex(2).EndIndex(4)
            .AddLineBetween().StartIndex(5).EndIndex(7);
    }
}




/// <summary>
/// Per-table state: which load combination and which supports are printed, plus the running
/// reaction total shared by AddResult and CreateSum.
/// </summary>
public class SupportEquilibriumTableContext {
    public Guid LoadCombinationGuid { get; set; }
    public List<ISupportWithLoadCombinationResult> SupportWithLoadCombinationResults { get; set; }

    /// <summary>
    /// Get-only and constructed once per context, so totals accumulate across all rows printed with
    /// the same context.
    /// </summary>
    public Forces3D SumReactions { get; } = new();
}
