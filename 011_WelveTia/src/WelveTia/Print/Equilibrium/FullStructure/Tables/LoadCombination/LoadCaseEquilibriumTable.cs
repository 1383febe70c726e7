/*
 * Builds a PDF equilibrium table for one load combination. For each load case with a non-zero
 * coefficient it adds up to four rows: self weight, point, line and surface loads. Each row shows
 * the coefficient and the force and moment resultants scaled by it. Every row adds its unrounded
 * scaled vectors into Context.SumForce and Context.SumMoment, so Rows must run before
 * ContextAfterTable, which builds a second table with the same columns holding the rounded totals.
 * Each row is its own nested nine-cell table, wrapped in one spanning cell that carries a
 * reference action.
 */
using System;
using System.Linq;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using JetBrains.Annotations;
using PREFAB.Print.Tables;
using WelveTia.Services.Loads.LoadCombination;
using Common.ExtensionMethods;
using Domain.UnitOfWork;
using Common.Language.Default;
using Common.Language.Mechanics;
using Common.Language.ActionsOnStructures;
using Domain.Models.Dimension.Loads;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables.LoadCombination
{
    public class LoadCaseEquilibriumTable : PdfTable<LoadCaseEquilibriumTableContext>
    {
        /// <summary>
        /// Creates every table, nested row table and formatted text or math cell used here.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Source of the combination's load cases, the load case records, and the point, line and
        /// surface load repositories checked before each row is built.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// The three services return one load case's resultant force and moment for their load
        /// kind; the row methods scale these by the combination coefficient.
        /// </summary>
        private readonly PointLoadCaseService pointLoadCaseService;
        private readonly LineLoadCaseService lineLoadCaseService;
        private readonly SurfaceLoadCaseService surfaceLoadCaseService;

        /// <summary>
        /// Supply the localized header captions and load-type labels.
        /// </summary>
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ActionsOnStructuresLanguage actionsOnStructuresLanguage = new ActionsOnStructuresLanguage();

        public LoadCaseEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PointLoadCaseService pointLoadCaseService,
            LineLoadCaseService lineLoadCaseService, SurfaceLoadCaseService surfaceLoadCaseService)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pointLoadCaseService = pointLoadCaseService;
            this.lineLoadCaseService = lineLoadCaseService;
            this.surfaceLoadCaseService = surfaceLoadCaseService;
        }

        /// <summary>
        /// Always true, so the table is emitted even when no load case in the combination has a
        /// non-zero coefficient and Rows adds nothing.
        /// </summary>
        public override bool AnyContent()
        {
            return true;
        }

        public override ITableBuilder Columns()
        {
            // Stores the new builder in Table, which Header and Rows then extend; calling this
            // again replaces it, as ContextAfterTable does.
            Table = DefineColumns();
            return Table;
        }

        public override ITableBuilder Header()
        {
            // The group captions sit in zero-based columns 2, 3–5 and 6–8, so the three underlines
            // use the same index ranges to underline the factor, force and moment groups
            // separately.
            BuilderTopHeaderText();

            Table
                .AddLineBetween()
                .StartIndex(2)
                .EndIndex(2)
                .AddLineBetween()
                .StartIndex(3)
                .EndIndex(5)
                .AddLineBetween()
                .StartIndex(6)
                .EndIndex(8);
            CreateVariableHeaderRow();
            return Table;
        }

        public override ITableBuilder Rows()
        {
            // Only load cases whose coefficient has a non-zero magnitude get rows; a NaN
            // coefficient also fails the 0 < comparison and is skipped.
            foreach (var loadCase in unitOfWork.LoadCombinationLoadCaseRepository
                .GetAllLoadCasesInLoadCombination(Context.LoadCombination.Guid)
                .Where(x => 0 < Math.Abs(x.Coefficient)))
            {
                // Each load case yields zero to four rows in this fixed order; each row method
                // both appends its row and adds to the Context sums.
                AddWeight(loadCase, Context.Forces);
                AddPointLoads(loadCase);
                AddLineLoads(loadCase);
                AddSurfaceLoads(loadCase);
            }


            return Table;
        }

        public override void ContextAfterTable()
        {
            // Starts a fresh table with the same column layout instead of extending the row table,
            // so the totals form a separate table after it; HeaderComplete is called with no
            // header rows added.
            Table = Columns();
            Table
                .HeaderComplete()
                .HorizontalAlignment(HorizontalAlignment.Right);
            // Depends on Rows having run, since the sums are only filled while rows are added.
            CreateSum();
            Table.AddToDocumentHere();
        }



        #region Get Object

        [NotNull]
        private ITableBuilder DefineColumns()
        {
            // Every row, header and sum in this class places nine cells (name, load type,
            // coefficient, three force and three moment components), so this layout must stay in
            // step with them; the first two columns are wider for the name and type text.
            return pdfBuilder.Add.Table()
                .AddColumn()
                .Width(68)
                .TextAlignment(HorizontalAlignment.Right)
                .AddColumn()
                .Width(35)
                .TextAlignment(HorizontalAlignment.Right)
                .AddColumn()
                .Width(22)
                .DuplicateBuild(7);
        }

        #endregion

        #region Add

        private void BuilderTopHeaderText()
        {
            // Skips the name and type columns, then puts the factor caption over column 2 and the
            // force and moment captions each over three columns.
            Table
                .AddTopLine()
                .SkipCells(2)
                .AddCell(pdfBuilder.Add
                    .Text(defaultLanguage.Factor.UppercaseFirst())
                    .TextStyle.Bold()
                    .Size(FontSize.tiny)
                    .Return()
                    .Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text(mechanicsLanguage.Force.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kN")
                    .TextStyle.Bold()
                    .Size(FontSize.tiny)
                    .Return()
                    .Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .ColumnSpan(3)
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text(mechanicsLanguage.Moment.UppercaseFirst() + " " + mechanicsLanguage.Resultant + ", kNm")
                    .TextStyle.Bold()
                    .Size(FontSize.tiny)
                    .Return()
                    .Build())
                .VerticalAlignment(VerticalAlignment.Middle)
                .ColumnSpan(3)
                .Build();
        }

        private void AddWeight(Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase loadCombinationLoadCase, Domain.Models.Dimension.Loads.Forces3D force)
        {
            var loadCase = unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase);

            // Only load cases flagged SelfWeight get a self-weight row, built from the resultant
            // passed in as Context.Forces.
            if (!loadCase.SelfWeight)
            {
                return;
            }

            // Scaling and the later rounding act on copies, so Context.Forces, which is passed in
            // for every load case, stays unscaled for the next one. Example: coefficient 1.35 and
            // a Z force of -100 kN give -135 in the row and add -135 to SumForce.Z.
            var totalForce = force.Force.DeepCopy().Scale(loadCombinationLoadCase.Coefficient);
            var totalMoment = force.Moment.DeepCopy().Scale(loadCombinationLoadCase.Coefficient);

            // The sums are updated before rounding, so the totals are built from unrounded values
            // and rounding error does not pile up across rows.
            Context.SumForce.Add(totalForce);
            Context.SumMoment.Add(totalMoment);

            // Each row is its own headerless nested table with the same columns and no padding or
            // margin, so its cells line up with the outer columns.
            var cell = DefineColumns()
                .HeaderComplete()
                .Padding.SetAll(0)
                .Margin.SetAll(0);

            // Rounding with argument 3 is applied in place and affects only the values shown in
            // this row.
            totalForce.RoundToDecisive(3);
            totalMoment.RoundToDecisive(3);

            cell.AddCell(loadCase.Name.AbbreviationLongString(30))
                .Build()
                .AddCell(actionsOnStructuresLanguage.SelfWeight.UppercaseFirst())
                .Build()
                .AddCell(loadCombinationLoadCase.Coefficient)
                .Build()
                .AddCell(totalForce.X)
                .Build()
                .AddCell(totalForce.Y)
                .Build()
                .AddCell(totalForce.Z)
                .Build()
                .AddCell(totalMoment.X)
                .Build()
                .AddCell(totalMoment.Y)
                .Build()
                .AddCell(totalMoment.Z)
                .Build();

            // Wrapping the nested row in one cell spanning all nine columns lets a single
            // reference action to weightEquilibrium cover the whole row.
            Table.AddCell(cell.Build())
                .Margin.SetAll(0)
                .Padding.SetAll(0)
                .Action.ReferenceTo("weightEquilibrium")
                .ColumnSpan(9)
                .Build();
        }

        private void AddPointLoads(Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            var loadCaseGuid = loadCombinationLoadCase.LoadCase;

            // Skipped only when neither the ordinary nor the cover point load repository has
            // forces for this load case; either one is enough for a row.
            if (!unitOfWork.PointLoadRepository.GetForcesInLoadCase(loadCaseGuid).Any() &&
                !unitOfWork.CoverPointLoadRepository.GetForcesInLoadCase(loadCaseGuid).Any())
            {
                return;
            }

            // The service's resultant is scaled by the combination coefficient, then summed before
            // rounding in the same order as for self weight.
            var forces = pointLoadCaseService.GetLoadCaseForces(loadCaseGuid).Scale(loadCombinationLoadCase.Coefficient);

            Context.SumForce.Add(forces.Force);
            Context.SumMoment.Add(forces.Moment);

            var cell = DefineColumns()
                .HeaderComplete()
                .Padding.SetAll(0)
                .Margin.SetAll(0);

            forces.Force.RoundToDecisive(3);
            forces.Moment.RoundToDecisive(3);

            cell.AddCell(unitOfWork.LoadCaseRepository.Get(loadCaseGuid).Name.AbbreviationLongString(30))
                .Build()
                .AddCell(mechanicsLanguage.PointLoads.UppercaseFirst())
                .Build()
                .AddCell(loadCombinationLoadCase.Coefficient)
                .Build()
                .AddCell(forces.Force.X)
                .Build()
                .AddCell(forces.Force.Y)
                .Build()
                .AddCell(forces.Force.Z)
                .Build()
                .AddCell(forces.Moment.X)
                .Build()
                .AddCell(forces.Moment.Y)
                .Build()
                .AddCell(forces.Moment.Z)
                .Build();

            // The reference target embeds the load case Guid, so each load case's point-load row
            // refers to its own target.
            Table.AddCell(cell.Build())
                .Margin.SetAll(0)
                .Padding.SetAll(0)
                .Action.ReferenceTo($"PointLoad{loadCombinationLoadCase.LoadCase}")
                .ColumnSpan(9)
                .Build();
        }

        private void AddLineLoads(Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            var loadCaseGuid = loadCombinationLoadCase.LoadCase;

            // As for point loads, a row appears when either ordinary or cover line loads exist for
            // the load case.
            if (!unitOfWork.LineLoadRepository.GetForcesInLoadCase(loadCaseGuid).Any() &&
                !unitOfWork.CoverLineLoadRepository.GetForcesInLoadCase(loadCaseGuid).Any())
            {
                return;
            }

            var forces = lineLoadCaseService.GetLoadCaseForces(loadCaseGuid).Scale(loadCombinationLoadCase.Coefficient);

            Context.SumForce.Add(forces.Force);
            Context.SumMoment.Add(forces.Moment);

            var cell = DefineColumns()
                .HeaderComplete()
                .Padding.SetAll(0)
                .Margin.SetAll(0);

            forces.Force.RoundToDecisive(3);
            forces.Moment.RoundToDecisive(3);

            cell.AddCell(unitOfWork.LoadCaseRepository.Get(loadCaseGuid).Name.AbbreviationLongString(30))
                .Build()
                .AddCell(mechanicsLanguage.LineLoads.UppercaseFirst())
                .Build()
                .AddCell(loadCombinationLoadCase.Coefficient)
                .Build()
                .AddCell(forces.Force.X)
                .Build()
                .AddCell(forces.Force.Y)
                .Build()
                .AddCell(forces.Force.Z)
                .Build()
                .AddCell(forces.Moment.X)
                .Build()
                .AddCell(forces.Moment.Y)
                .Build()
                .AddCell(forces.Moment.Z)
                .Build();

            // Reference target keyed by LineLoad and the load case Guid.
            Table.AddCell(cell.Build())
                .Margin.SetAll(0)
                .Padding.SetAll(0)
                .Action.ReferenceTo($"LineLoad{loadCombinationLoadCase.LoadCase}")
                .ColumnSpan(9)
                .Build();
        }

        private void AddSurfaceLoads(Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase loadCombinationLoadCase)
        {
            var loadCaseGuid = loadCombinationLoadCase.LoadCase;

            // Unlike point and line loads, only SurfaceLoadRepository is checked before building
            // the row.
            if (!unitOfWork.SurfaceLoadRepository.GetForcesInLoadCase(loadCaseGuid).Any())
            {
                return;
            }

            var forces = surfaceLoadCaseService.GetLoadCaseForces(loadCaseGuid).Scale(loadCombinationLoadCase.Coefficient);

            Context.SumForce.Add(forces.Force);
            Context.SumMoment.Add(forces.Moment);

            var cell = DefineColumns()
                .HeaderComplete()
                .Padding.SetAll(0)
                .Margin.SetAll(0);

            forces.Force.RoundToDecisive(3);
            forces.Moment.RoundToDecisive(3);

            cell.AddCell(unitOfWork.LoadCaseRepository.Get(loadCaseGuid).Name.AbbreviationLongString(30))
                .Build()
                .AddCell(mechanicsLanguage.SurfaceLoads.UppercaseFirst())
                .Build()
                .AddCell(loadCombinationLoadCase.Coefficient)
                .Build()
                .AddCell(forces.Force.X)
                .Build()
                .AddCell(forces.Force.Y)
                .Build()
                .AddCell(forces.Force.Z)
                .Build()
                .AddCell(forces.Moment.X)
                .Build()
                .AddCell(forces.Moment.Y)
                .Build()
                .AddCell(forces.Moment.Z)
                .Build();

            // Reference target keyed by SurfaceLoad and the load case Guid.
            Table.AddCell(cell.Build())
                .Margin.SetAll(0)
                .Padding.SetAll(0)
                .Action.ReferenceTo($"SurfaceLoad{loadCombinationLoadCase.LoadCase}")
                .ColumnSpan(9)
                .Build();
        }

        /// <summary>
        /// Second header row with one label per column: γ for the coefficient, then Q and M with x,
        /// y and z Ed subscripts for the force and moment components. It is closed by the line
        /// under the header.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            Table
                .AddCell(mechanicsLanguage.LoadCase.UppercaseFirst())
                .Build()
                .AddCell(mechanicsLanguage.Load.UppercaseFirst() + " " + defaultLanguage.Type)
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("")
                    .AppendMath("γ")
                    .GetText())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("")
                    .AppendMath("Q")
                    .AppendMathSubscript("x,Ed")
                    .GetText())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("")
                    .AppendMath("Q")
                    .AppendMathSubscript("y,Ed")
                    .GetText())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("")
                    .AppendMath("Q")
                    .AppendMathSubscript("z,Ed")
                    .GetText())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("")
                    .AppendMath("M")
                    .AppendMathSubscript("x,Ed")
                    .GetText())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("")
                    .AppendMath("M")
                    .AppendMathSubscript("y,Ed")
                    .GetText())
                .Build()
                .AddCell(pdfBuilder.Add
                    .Text("")
                    .AppendMath("M")
                    .AppendMathSubscript("z,Ed")
                    .GetText())
                .Build()
                .AddBottomLine();
        }

        private void CreateSum()
        {
            // Rounds the context sums in place just before they are printed.
            Context.SumForce.RoundToDecisive(3);
            Context.SumMoment.RoundToDecisive(3);

            // Leaves the name and type columns empty and puts Σ= in the coefficient column,
            // followed by the six totals. It underlines the force and moment groups, skips nine
            // cells (one row's width) and then repeats the same two underlines.
            Table.AddBottomLine()
                .SkipCells(2)
                .AddCell("Σ=")
                .TextAlignment(HorizontalAlignment.Center)
                .Build()
                .AddCell(Context.SumForce.X)
                .Build()
                .AddCell(Context.SumForce.Y)
                .Build()
                .AddCell(Context.SumForce.Z)
                .Build()
                .AddCell(Context.SumMoment.X)
                .Build()
                .AddCell(Context.SumMoment.Y)
                .Build()
                .AddCell(Context.SumMoment.Z)
                .Build()
                .AddLineBetween()
                .StartIndex(3)
                .EndIndex(5)
                .AddLineBetween()
                .StartIndex(6)
                .EndIndex(8)
                .SkipCells(9)
                .AddLineBetween()
                .StartIndex(3)
                .EndIndex(5)
                .AddLineBetween()
                .StartIndex(6)
                .EndIndex(8);
        }

        #endregion
    }
}
