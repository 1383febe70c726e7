/*
 * Builds a PDF table that checks the equilibrium of the whole structure under characteristic
 * self-weight, with one row per shell element and then one row per rebar truss. Each row lists the
 * element's centre of gravity, its weight as a downward force, and the X and Y moments of that
 * force about the origin. Rows accumulates the weight and moment totals into the shared fields and
 * writes them into the table context. ContextAfterTable then prints those totals as a separate
 * one-row table with the same column layout, so it depends on Rows having run first.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using Domain.Services.Element;
using FluentPDF.Table;
using PREFAB.Print.Tables;
using System.Linq;
using Common.Language.Mechanics;
using Common.Language.Default;
using Domain.Language.ElementTypes;
using Common.Language.ActionsOnStructures;
using FluentPDF.File;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables
{
    public class ShellEquilibriumTable : PdfTable<Forces3D>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ActionsOnStructuresLanguage actionsOnStructuresLanguage = new ActionsOnStructuresLanguage();
        /// <summary>
        /// Running totals filled by Rows and read by CreateSum; weight is negative because each
        /// element's weight is entered as a downward force.
        /// </summary>
        private double sumWeight, sumMomentX, sumMomentY;

        public ShellEquilibriumTable(IPdfBuilder pdfBuilder, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.pdfBuilder = pdfBuilder;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }


        /// <summary>
        /// Only shell elements decide whether the table is printed; rebar trusses are not checked
        /// here.
        /// </summary>
        public override bool AnyContent()
        {
            return elementJoinedMarkService.GetFEMShellElements().Any();
        }


        /// <summary>
        /// The sum row leaves the name and x columns empty and puts "Σ=" in the y column, so each
        /// total sits under its own column (index 3 for weight, 4 and 5 for the moments). The line
        /// segments under columns 3 and 4–5 mark the totals.
        /// </summary>
        private void CreateSum()
        {
            Table.AddTopLine()
                .SkipCells(2)
                .AddCell("Σ=")
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Right)
                .Build()
                .AddCell(sumWeight.RoundToDecisive(3))
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                .Build()
                .AddCell(sumMomentX.RoundToDecisive(3))
                .Build().AddCell(sumMomentY.RoundToDecisive(3))
                .Build()
                .AddLineBetween().StartIndex(3).EndIndex(3)
                .AddLineBetween().StartIndex(4).EndIndex(5)
                .SkipCells(6)
                .AddLineBetween().StartIndex(3).EndIndex(3)
                .AddLineBetween().StartIndex(4).EndIndex(5);


        }

        /// <summary>
        /// Second header row with the symbols for name, x, y, G_Ek, M_x,Ek and M_y,Ek, one per data
        /// column, closed by a bottom line.
        /// </summary>
        private void CreateVariableHeaderRow()
        {
            Table.AddCell(defaultLanguage.Name.UppercaseFirst())
                .Build()
                .AddCell(pdfBuilder.Add.Text(string.Empty).AppendMath("x").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text(string.Empty).AppendMath("y").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text(string.Empty).AppendMath("G").AppendMathSubscript("Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text(string.Empty).AppendMath("M").AppendMathSubscript("x,Ek").GetText())
                .Build()
                .AddCell(pdfBuilder.Add.Text(string.Empty).AppendMath("M").AppendMathSubscript("y,Ek").GetText())
                .Build()
                .AddBottomLine();
            
        }

        /// <summary>
        /// First header row: its column spans (1 + 2 + 1 + 2) cover the six columns defined in
        /// Columns.
        /// </summary>
        private void BuilderTopHeaderText()
        {
            Table.AddTopLine()
                .AddCell(pdfBuilder.Add.Text(elementTypesLanguage.Elements).TextStyle.Bold().Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.CenterOfGravity.UppercaseFirst() + ", m").TextStyle.Bold().Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                .ColumnSpan(2)
                .Build()
                .AddCell(pdfBuilder.Add.Text(actionsOnStructuresLanguage.SelfWeight.UppercaseFirst() + ", kN").TextStyle.Bold().Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
                .Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Moment.UppercaseFirst() + ", kNm").TextStyle.Bold().Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
                .ColumnSpan(2)
                .Build();
        }

        /// <summary>
        /// Six columns in total: the name (46), x and y (22 each), the weight (30), and Mx and My
        /// (25 each, from DuplicateBuild(2)). Cell indices 0–5 used elsewhere follow this order.
        /// </summary>
        public override ITableBuilder Columns()
        {
            return pdfBuilder.Add.Table()
                .AddColumn().Width(46).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .AddColumn().Width(22).Duplicate(2)
                .AddColumn().Width(30)
                .AddColumn().Width(25)
                .DuplicateBuild(2);
        }

        

        public override ITableBuilder Header()
        {
            BuilderTopHeaderText();
            // The rules under the top header match its groups: name (0), centre of gravity (1–2),
            // self-weight (3) and moment (4–5).
            Table
                .AddLineBetween().StartIndex(0).EndIndex(0)
                .AddLineBetween().StartIndex(1).EndIndex(2)
                .AddLineBetween().StartIndex(3).EndIndex(3)
                .AddLineBetween().StartIndex(4).EndIndex(5);
            
            CreateVariableHeaderRow();

            return Table;
        }

        public override ITableBuilder Rows()
        {
            // Clears the totals so that a second call to Rows does not add onto the previous sums.
            Reset();
            var data = elementJoinedMarkService.GetFEMShellElements().ToList();
            // The table starts on a fresh A4 portrait page under a subsection that other text can
            // reference as "weightEquilibrium".
            pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A4).IsPortrait();
            pdfBuilder.Add.Section(FluentPDF.Enum.SectionType.SubSection)
                .Append($"{mechanicsLanguage.Characteristic.UppercaseFirst()} {actionsOnStructuresLanguage.SelfWeight}")
                .ReferenceForThis("weightEquilibrium")
                .AddToDocumentHere();

            foreach (var item in data.OrderBy(x => x.Element.Name))
            {
                // Weight is negated so that the force points in −Z.
                double weight = -item.GetWeight();
                Point3D force = new Point3D(0, 0, weight);
                Point3D pointOfApplication = new Point3D(item.Element.Get3DLocation(item.Mark.Geometry.CenterOfGravity()));
                // Taking the position times the force with F = (0, 0, Fz) gives M = (y·Fz, −x·Fz,
                // 0). For example, a weight of 10 at (2, 3) gives Fz = −10, so Mx = −30 and My =
                // 20.
                Point3D moment = pointOfApplication.DeepCopy().CrossProduct(force);

                sumWeight += weight;
                sumMomentX += moment.X;
                sumMomentY += moment.Y;

                Table.AddCell(item.Element.Name.AbbreviationLongString(20)).Build()
                    .AddCell(pointOfApplication.X.RoundToDecisive(3)).Build()
                    .AddCell(pointOfApplication.Y.RoundToDecisive(3)).Build()
                    .AddCell(weight.RoundToDecisive(3)).Build()
                    .AddCell(moment.X.RoundToDecisive(3)).Build()
                    .AddCell(moment.Y.RoundToDecisive(3)).Build();
            }

            // Truss rows come after all shell rows and are not sorted; they add to the same
            // totals, so the sums cover both element kinds.
            foreach (var item in elementJoinedMarkService.GetRebarTrussElements())
            {
                var weight = -item.Truss.GetWeight();
                var force = new Point3D(0, 0, weight);
                var pointOfApplication = new Point3D(item.Truss.GetCenterOfGravity());
                var moment = pointOfApplication.DeepCopy().CrossProduct(force);

                sumWeight += weight;
                sumMomentX += moment.X;
                sumMomentY += moment.Y;

                Table.AddCell(item.Truss.Element.Name.AbbreviationLongString(20)).Build()
                    .AddCell(pointOfApplication.X.RoundToDecisive(3)).Build()
                    .AddCell(pointOfApplication.Y.RoundToDecisive(3)).Build()
                    .AddCell(weight.RoundToDecisive(3)).Build()
                    .AddCell(moment.X.RoundToDecisive(3)).Build()
                    .AddCell(moment.Y.RoundToDecisive(3)).Build();
            }
            
            // Hands the totals to the table context: the summed vertical force and the moment
            // about X and Y, with the Z moment set to zero.
            Context.Force.Z = sumWeight;
            Context.Moment = new Point3D(sumMomentX, sumMomentY, 0);
            return Table;
        }

        /// <summary>
        /// Builds a new table from the same column layout so the sum row lines up with the data
        /// columns, then appends the totals below the main table.
        /// </summary>
        public override void ContextAfterTable()
        {
            Table = Columns();
            Table.HeaderComplete()
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center);
            CreateSum();
            Table.AddToDocumentHere();
        }

        private void Reset()
        {
            sumWeight = sumMomentX = sumMomentY = 0;
        }

    }
}
