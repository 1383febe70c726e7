/*
 * Builds a PDF table of a load case's point loads, one row per load, and a separate closing table
 * with their totals. Each row shows the load's element, its placement, its magnitude, its force
 * resultant and its moment about the origin. Columns must run first because it assigns Table,
 * which Header and Rows then fill. Rows writes the load rows and adds each row's rounded force and
 * moment into the shared sumForce and sumMoment fields. ContextAfterTable then starts a new table
 * with the same columns and writes those totals, so it only shows meaningful sums after Rows has
 * run.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using FluentPDF.File;
using PREFAB.Print.Tables;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables.Loads
{
    public class PointLoadEquilibriumTable : PdfTable<IList<IPointLoad>>
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Running totals of the rounded force and moment vectors across all rows. Reset clears
        /// them at the start of each Rows call, and CreateSum reads them.
        /// </summary>
        private Point3D sumForce;
        private Point3D sumMoment;

        public PointLoadEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        public override bool AnyContent()
        {
            return Context.Any();
        }

        public override FluentPDF.Table.ITableBuilder Columns()
        {
            // Table is created here; Header, Rows and CreateSum all write into whichever table
            // this call last assigned.
            Table = DefineColumns();
            return Table;
        }

        public override FluentPDF.Table.ITableBuilder Header()
        {
            BuilderTopHeaderText();
            // These column groups match the spans of the top header row: 0 is the element, 1–3 the
            // placement, 4 the magnitude, 5–7 the force and 8–10 the moment.
            Table
                .AddLineBetween().StartIndex(0).EndIndex(0)
                .AddLineBetween().StartIndex(1).EndIndex(3)
                .AddLineBetween().StartIndex(4).EndIndex(4)
                .AddLineBetween().StartIndex(5).EndIndex(7)
                .AddLineBetween().StartIndex(8).EndIndex(10);
            CreateVariableHeaderRow();
            return Table;
        }

        public override FluentPDF.Table.ITableBuilder Rows()
        {
            // Without this reset, a second Rows call would add its loads on top of the previous
            // totals.
            Reset();
            // The section reference is built from the first load's LoadCaseGuid. Context.First()
            // throws on an empty list, so this needs content, which AnyContent checks.
            pdfBuilder.Add.Section(SectionType.SubSection).Append($"{mechanicsLanguage.PointLoads.UppercaseFirst()}")
                .ReferenceForThis($@"PointLoad{Context.First().LoadCaseGuid}").AddToDocumentHere();
            AddRows(Context);
            return Table;
        }

        private void Reset()
        {
            sumForce = new Point3D();
            sumMoment = new Point3D();
        }

        private void AddRows(IEnumerable<IPointLoad> pointLoads)
        {
            // Loads are matched to elements from the repository. A load whose
            // AssignedToElementGuid matches no element gets no row and is left out of the totals.
            var pointLoadDeepCopy = pointLoads.OrderBy(x => x.AssignedToElementGuid).ToList();

            // Rows appear in order of element name. Within one element, loads keep their order
            // from the sorted list. The loop runs over the DeepCopy result, and that is the object
            // whose Placement is rounded below.
            foreach (var element in unitOfWork.ElementRepository.GetAll().OrderBy(x => x.Name))
                foreach (var pointLoad in pointLoadDeepCopy.Where(x => x.AssignedToElementGuid == element.Guid).ToList().DeepCopy())
                {
                    // A load whose LoadType is not Force contributes a zero force vector. Only the
                    // moment computed on the next line is shown for it.
                    var sumOfForceVector = pointLoad.LoadType == LoadType.Force ? pointLoad.GetResultantVector().DeepCopy().RoundToDecisive(3) : new Point3D();
                    // The moment is taken about the origin for every load, whatever its LoadType,
                    // and is rounded to three decimals.
                    var sumOfMomentVector = pointLoad.GetMomentAroundPoint(new Point3D()).DeepCopy().RoundToDecisive(3);

                    // Placement is rounded in place so the coordinates print with three decimals.
                    pointLoad.Placement.RoundToDecisive(3);
                    // The eleven cells follow the column order of the header. The magnitude prints
                    // 0 for loads whose LoadType is not Force.
                    Table
                        .AddCell(element.Name).Build()
                        .AddCell(pointLoad.Placement.X).Build()
                        .AddCell(pointLoad.Placement.Y).Build()
                        .AddCell(pointLoad.Placement.Z).Build()
                        .AddCell(pointLoad.LoadType == LoadType.Force ? pointLoad.Value : 0).Build()
                        .AddCell(sumOfForceVector.X).Build()
                        .AddCell(sumOfForceVector.Y).Build()
                        .AddCell(sumOfForceVector.Z).Build()
                        .AddCell(sumOfMomentVector.X).Build()
                        .AddCell(sumOfMomentVector.Y).Build()
                        .AddCell(sumOfMomentVector.Z).Build();

                    // The totals add the already rounded vectors, so they equal the sum of the
                    // printed values. For example, three loads each with a force X of 0.0004 print
                    // 0 and add up to 0, not 0.0012.
                    sumForce.Add(sumOfForceVector);
                    sumMoment.Add(sumOfMomentVector);
                }
        }

        public override void ContextAfterTable()
        {
            // The totals go into a fresh table with the same column layout. It is marked
            // header-complete without adding any header rows.
            Table = Columns();
            Table.HeaderComplete().HorizontalAlignment(HorizontalAlignment.Center);
            CreateSum();
            Table.AddToDocumentHere();
        }

        private FluentPDF.Table.ITableBuilder DefineColumns()
        {
            // The first column is centred. Then come the placement columns, a wider magnitude
            // column and the narrower resultant columns, giving the eleven columns indexed by the
            // line groups.
            return pdfBuilder.Add.Table().AddColumn().Width(43).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(19).Duplicate(3)
                .AddColumn().Width(31)
                .AddColumn().Width(21).DuplicateBuild(6);
        }

        private void CreateVariableHeaderRow()
        {
            // Second header row with the symbols for each column. The bottom line below it
            // separates the header from the data rows.
            Table
                .AddCell($"{printingLanguage.ConnectedTo.UppercaseFirst()}").Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("|").AppendMath("Q").AppendMathSubscript("Ek").Append("|").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("x,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("y,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z,Ek").GetText()).Build().AddBottomLine();
        }

        private void BuilderTopHeaderText()
        {
            // The top header row has a top line, the element label, then placement (m), magnitude
            // (kN), force resultant (kN) and moment resultant (kNm). Placement, force and moment
            // each span three columns, so the row covers all eleven columns.
            Table
                .AddTopLine().AddCell(pdfBuilder.Add.Text(elementTypesLanguage.Element ?? "").TextStyle.Bold().Size(FontSize.Normalsize).Return().Build()).TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Text($"{geometryLanguage.Placement.UppercaseFirst()}, m").TextStyle.Bold().Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build()
                .AddCell(pdfBuilder.Add.Text($"{mechanicsLanguage.Resultant.UppercaseFirst()}, kN").TextStyle.Bold().Size(FontSize.Normalsize).Return().Build()).TextAlignment(HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Text($"{mechanicsLanguage.Force.UppercaseFirst()} {mechanicsLanguage.Resultant}, kN").TextStyle.Bold().Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build()
                .AddCell(pdfBuilder.Add.Text($"{mechanicsLanguage.Moment.UppercaseFirst()} {mechanicsLanguage.Resultant}, kNm").TextStyle.Bold().Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(VerticalAlignment.Bottom).ColumnSpan(3).Build();
        }

        private void CreateSum()
        {
            // The totals are rounded in place after summing, because adding values rounded to
            // three decimals can leave stray floating-point digits.
            sumForce.RoundToDecisive(3);
            sumMoment.RoundToDecisive(3);
            // Four cells are skipped so that the "Σ=" label lands in column 4, under the
            // magnitude, and the six totals line up under columns 5–10. Lines are drawn under the
            // force and moment groups, ten cells are skipped, and the same two lines are drawn
            // again.
            Table
                .AddTopLine()
                .SkipCells(4).AddCell("Σ=").TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumForce.X).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumForce.Y).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumForce.Z).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.X).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.Y).TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumMoment.Z).TextAlignment(HorizontalAlignment.Left).Build()
                .AddLineBetween().StartIndex(5).EndIndex(7)
                .AddLineBetween().StartIndex(8).EndIndex(10)
                .SkipCells(10)
                .AddLineBetween().StartIndex(5).EndIndex(7)
                .AddLineBetween().StartIndex(8).EndIndex(10);
        }
    }
}
