/*
 * Builds one PDF subsection that checks the equilibrium of a single load combination by tabulating
 * the force and moment components of loads, point supports and line supports. CreateTable adds the
 * section heading, stores a fresh table in the shared field, and then calls the private helpers in
 * a fixed order: top header, variable header row, one body row per non-empty group, a sum row and
 * a percent-error row. The helpers all write into that shared table, so they only work after
 * DefineColumns has assigned it. Each row fills eight cells: a label, six components and a final
 * narrow column, which only the error row uses.
 */
using System;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.EquilibriumPdf;
using Domain.Models.Dimension.Loads;
using Domain.Services.LoadCombinations;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Text.Regular;
using Math = System.Math;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables {
    public class LoadCombinationEquilibriumSum {
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationManager loadCombinationManager;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly EquilibriumPdfLanguage equilibriumPdfLanguage = new EquilibriumPdfLanguage();

        /// <summary>
        /// Table under construction. CreateTable replaces it on every call, and every private
        /// helper appends to whatever table it currently holds.
        /// </summary>
        private ITableBuilder table;

        public LoadCombinationEquilibriumSum(IPdfBuilder pdfBuilder, ILoadCombinationManager loadCombinationManager) {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationManager = loadCombinationManager;
        }

        /// <summary>
        /// The three Forces3D arguments are shown as separate rows and also summed. The Guid
        /// selects this combination's entries in the manager's percent-difference and equilibrium
        /// lookups.
        /// </summary>
        public void CreateTable(Guid loadCombinationGuid, Forces3D loads, Forces3D pointSupports,
            Forces3D lineSupports) {
            pdfBuilder.Add
                      .Section(SectionType.Sub2Section)
                      .Append(equilibriumPdfLanguage.SumForces)
                      .AddToDocumentHere();

            // Must run before any helper that touches the table field, because those helpers
            // dereference it.
            table = DefineColumns();


            BuilderTopHeaderText();

            // The index ranges match the two three-column groups that BuilderTopHeaderText spans,
            // so the rules sit under the force heading and the moment heading separately.
            table.AddLineBetween()
                 .StartIndex(1)
                 .EndIndex(3)
                 .AddLineBetween()
                 .StartIndex(4)
                 .EndIndex(6)
                ;

            CreateVariableHeaderRow();

            // Everything added before this call is the header. Body rows follow.
            table.HeaderComplete();

            // A group with no force gets no row, not a row of zeros. For example, a model without
            // line supports produces only the load case and point support rows.
            if (loads.AnyForce()) {
                // The label cell comes first because AddForceRow only writes the six components
                // and the trailing empty cell.
                table.AddCell(mechanicsLanguage.LoadCases.UppercaseFirst())
                     .Build();

                AddForceRow(loads);
            }

            if (pointSupports.AnyForce()) {
                table.AddCell(mechanicsLanguage.PointSupports.UppercaseFirst())
                     .Build();

                AddForceRow(pointSupports);
            }

            if (lineSupports.AnyForce()) {
                table.AddCell(mechanicsLanguage.LineSupports.UppercaseFirst())
                     .Build();

                AddForceRow(lineSupports);
            }

            // Starts from a new Forces3D and adds the three groups component by component. For a
            // balanced structure each component of the total should come out near zero.
            var forces3D = new Forces3D().Add(loads)
                                         .Add(pointSupports)
                                         .Add(lineSupports);

            // The sum row mirrors the body layout but formats each value through
            // CheckForApproximation. After it, a rule, a skipped full row of eight cells and a
            // second rule separate the sum from the error row.
            table.AddTopLine()
                 .AddCell("Σ=")
                 .TextAlignment(HorizontalAlignment.Right)
                 .Build()
                 .AddCell(CheckForApproximation(forces3D.Force.X))
                 .Build()
                 .AddCell(CheckForApproximation(forces3D.Force.Y))
                 .Build()
                 .AddCell(CheckForApproximation(forces3D.Force.Z))
                 .Build()
                 .AddCell(CheckForApproximation(forces3D.Moment.X))
                 .Build()
                 .AddCell(CheckForApproximation(forces3D.Moment.Y))
                 .Build()
                 .AddCell(CheckForApproximation(forces3D.Moment.Z))
                 .Build()
                 .AddLineBetween()
                 .StartIndex(1)
                 .EndIndex(7)
                 .SkipCells(8)
                 .AddLineBetween()
                 .StartIndex(1)
                 .EndIndex(7)
                ;

            // Indexed by the same Guid as the equilibrium lookup further down, so both must
            // contain an entry for this combination.
            var difference = loadCombinationManager.PercentDifference()[loadCombinationGuid];
            // Force and moment differences are copied and rounded to three decimals before they
            // are formatted.
            var force = difference.Force
                                  .DeepCopy()
                                  .Round(3);
            var moment = difference.Moment
                                   .DeepCopy()
                                   .Round(3);

            // The last cell of this row is the only one in the final column. It holds an Approved
            // image when the manager reports this combination as in equilibrium and an Error image
            // otherwise.
            table.AddCell(equilibriumPdfLanguage.ErrorInPercentage)
                 .TextAlignment(HorizontalAlignment.Right)
                 .Build()
                 .AddCell(CheckForApproximation(force.X))
                 .Build()
                 .AddCell(CheckForApproximation(force.Y))
                 .Build()
                 .AddCell(CheckForApproximation(force.Z))
                 .Build()
                 .AddCell(CheckForApproximation(moment.X))
                 .Build()
                 .AddCell(CheckForApproximation(moment.Y))
                 .Build()
                 .AddCell(CheckForApproximation(moment.Z))
                 .Build()
                 .AddCell(
                      pdfBuilder.Add.Images()
                                .InformationImageType(loadCombinationManager.IsLoadCombinationsInEquilibrium()
                                                                            [loadCombinationGuid]
                                    ? InfoType.Approved
                                    : InfoType.Error)
                                .Build()
                  )
                 .Build()
                ;

            table.HorizontalAlignment(HorizontalAlignment.Left)
                 .AddToDocumentHere()
                ;
        }

        /// <summary>
        /// Formats a value as PDF text and appends the "¶" marker followed by 0 when the value is
        /// nonzero at two decimals but below 1 in magnitude.
        /// </summary>
        private string CheckForApproximation(double value) {
            IRegularTextBuilder text = pdfBuilder.Add
                                                 .Text(value);
            // Worked cases: 0.5 rounds to 0.5, which is at least 0.01 and below 1, so the suffix
            // is added. 0.006 rounds to 0.01 and also gets it. 0.004 rounds to 0.00 and does not.
            // 1.2 fails the second test. Negative values are treated by magnitude.
            if (0.01 <= Math.Abs(Math.Round(value, 2)) && Math.Abs(value) < 1) {
                text.Append("¶")
                    .Append(0d);
            }

            return text.GetText();
        }

        /// <summary>
        /// Writes the six components in the same Fx, Fy, Fz, Mx, My, Mz order as the header.
        /// SkipCells(1) leaves the status column empty so the next row starts at the label column.
        /// </summary>
        private void AddForceRow(Forces3D forces3D) {
            table.AddCell(forces3D.Force.X)
                 .Build()
                 .AddCell(forces3D.Force.Y)
                 .Build()
                 .AddCell(forces3D.Force.Z)
                 .Build()
                 .AddCell(forces3D.Moment.X)
                 .Build()
                 .AddCell(forces3D.Moment.Y)
                 .Build()
                 .AddCell(forces3D.Moment.Z)
                 .Build()
                 .SkipCells(1);
        }

        /// <summary>
        /// One left-aligned label column of width 40, the repeated width-20 component columns and a
        /// final width-10 column, which holds the status image in the error row.
        /// </summary>
        private ITableBuilder DefineColumns() {
            return pdfBuilder.Add
                             .Table()
                             .AddColumn()
                             .Width(40)
                             .TextAlignment(HorizontalAlignment.Left)
                             .AddColumn()
                             .Width(20)
                             .Duplicate(6)
                             .AddColumn()
                             .Width(10)
                             .Build()
                ;
        }

        /// <summary>
        /// Writes the label heading and the six math-formatted symbols, skips the status column and
        /// draws a rule beneath, which separates the header from the body rows.
        /// </summary>
        private void CreateVariableHeaderRow() {
            table.AddCell(defaultLanguage.Type.UppercaseFirst())
                 .Build()
                 .AddCell(pdfBuilder.Add
                                    .Text()
                                    .AppendMath("F")
                                    .AppendMathSubscript("x")
                                    .GetText()
                  )
                 .Build()
                 .AddCell(pdfBuilder.Add
                                    .Text("")
                                    .AppendMath("F")
                                    .AppendMathSubscript("y")
                                    .GetText()
                  )
                 .Build()
                 .AddCell(pdfBuilder.Add
                                    .Text("")
                                    .AppendMath("F")
                                    .AppendMathSubscript("z")
                                    .GetText()
                  )
                 .Build()
                 .AddCell(pdfBuilder.Add
                                    .Text("")
                                    .AppendMath("M")
                                    .AppendMathSubscript("x")
                                    .GetText()
                  )
                 .Build()
                 .AddCell(pdfBuilder.Add
                                    .Text("")
                                    .AppendMath("M")
                                    .AppendMathSubscript("y")
                                    .GetText()
                  )
                 .Build()
                 .AddCell(pdfBuilder.Add
                                    .Text("")
                                    .AppendMath("M")
                                    .AppendMathSubscript("z")
                                    .GetText()
                  )
                 .Build()
                 .SkipCells(1)
                 .AddBottomLine()
                ;
        }

        /// <summary>
        /// Leaves the label cell blank, then spans three columns each for the force heading in kN
        /// and the moment heading in kNm, both bold and bottom-aligned, and skips the final column
        /// to complete the eight cells.
        /// </summary>
        private void BuilderTopHeaderText() {
            table.AddTopLine()
                 .SkipCells(1)
                 .AddCell(pdfBuilder.Add
                                    .Text(mechanicsLanguage.Force.UppercaseFirst() + ", kN")
                                    .TextStyle.Bold().Size(FontSize.Scriptsize).Return()
                                    .Build()
                  )
                 .VerticalAlignment(VerticalAlignment.Bottom)
                 .ColumnSpan(3)
                 .Build()
                 .AddCell(pdfBuilder.Add
                                    .Text(mechanicsLanguage.Moment.UppercaseFirst() + ", kNm")
                                    .TextStyle.Bold().Size(FontSize.Scriptsize).Return()
                                    .Build()
                  )
                 .VerticalAlignment(VerticalAlignment.Bottom)
                 .ColumnSpan(3)
                 .Build()
                 .SkipCells(1)
                ;
        }
    }
}
