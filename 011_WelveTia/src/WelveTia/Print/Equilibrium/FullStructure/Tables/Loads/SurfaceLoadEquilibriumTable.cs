/*
 * Builds a PDF table of the surface loads in one list, with a row per load giving area, centroid,
 * resultant magnitude, minimum and maximum load, and force and moment resultants, followed by a
 * separate table holding the summed force and moment. Header writes a two-level header whose top
 * labels span the column groups. Rows clears the running totals, writes a subsection heading, and
 * emits the load rows while adding each row's vectors into sumForce and sumMoment.
 * ContextAfterTable then opens a fresh table with the same columns and prints those totals, so
 * Rows must run before it for the sums to match the rows.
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
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using HorizontalAlignment = FluentPDF.Enum.HorizontalAlignment;
using PREFAB.Print.Tables;
using VerticalAlignment = FluentPDF.Enum.VerticalAlignment;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables.Loads
{
    /// <summary>
    /// The section heading takes its load case id from the first load only, so a list mixing load
    /// cases would be filed under that first case.
    /// </summary>
    public class SurfaceLoadEquilibriumTable : PdfTable<IList<ISurfaceLoad3D>>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        /// <summary>
        /// Running totals of the printed force and moment vectors; Reset replaces them with fresh
        /// Point3D values at the start of Rows, and CreateSum reads them.
        /// </summary>
        private Point3D sumForce;
        private Point3D sumMoment;

        public SurfaceLoadEquilibriumTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Rows calls Context.First(), which throws on an empty list; this reports whether there is
        /// anything to print.
        /// </summary>
        public override bool AnyContent() => Context.Any();

        public override FluentPDF.Table.ITableBuilder Columns()
        {
            // Stored in Table so that Header, Rows and CreateSum all append to the builder created
            // here.
            Table = DefineColumns();
            return Table;
        }

        public override FluentPDF.Table.ITableBuilder Header()
        {
            BuilderTopHeaderText();
            // Underlines each top-header group separately (columns 0, 1, 2–4, 5, 6–7, 8–10,
            // 11–13), matching the spans set in BuilderTopHeaderText.
            Table.AddLineBetween().StartIndex(0).EndIndex(0).AddLineBetween().StartIndex(1).EndIndex(1)
                .AddLineBetween().StartIndex(2).EndIndex(4).AddLineBetween().StartIndex(5).EndIndex(5)
                .AddLineBetween().StartIndex(6).EndIndex(7).AddLineBetween().StartIndex(8).EndIndex(10)
                .AddLineBetween().StartIndex(11).EndIndex(13);
            CreateVariableHeaderRow();
            return Table;
        }

        public override FluentPDF.Table.ITableBuilder Rows()
        {
            // Clears the totals first, so a second call does not add onto sums left from an
            // earlier one.
            Reset();

            // The reference id is "SurfaceLoad" plus the first load's LoadCaseGuid.
            pdfBuilder.Add.Section(FluentPDF.Enum.SectionType.SubSection)
                .Append(mechanicsLanguage.SurfaceLoads.UppercaseFirst())
                .ReferenceForThis("SurfaceLoad" + Context.First().LoadCaseGuid).AddToDocumentHere();
            AddRows(Context);
            return Table;
        }

        public override void ContextAfterTable()
        {
            // Replaces the row table with a new one of the same 14 columns; it is marked
            // header-complete at once because this method adds no header cells to it.
            Table = Columns();
            Table.HeaderComplete().HorizontalAlignment(HorizontalAlignment.Center);
            CreateSum();
            Table.AddToDocumentHere();
        }

        private void Reset()
        {
            sumForce = new Point3D();
            sumMoment = new Point3D();
        }

        private void AddRows(IEnumerable<ISurfaceLoad3D> surfaceLoads)
        {
            var orderdedSurfaceLoads = surfaceLoads.OrderBy(x => x.AssignedToElementGuid).ToList();
            // Rows come out grouped by element in name order, and a load whose
            // AssignedToElementGuid matches no element from the repository is neither printed nor
            // summed.
            foreach (var element in unitOfWork.ElementRepository.GetAll().OrderBy(x => x.Name))
            {
                foreach (var load in orderdedSurfaceLoads
                    .Where(x => x.AssignedToElementGuid == element.Guid).ToList().DeepCopy())
                {
                    // Minimum, maximum, resultant and both vectors are rounded to 3 places before
                    // printing.
                    var area = load.Geometry.Area();
                    var min = load.GetMinimum().RoundToDecisive(3);
                    var max = load.GetMaximum().RoundToDecisive(3);
                    var locationResultant = load.GetResultantLocation();
                    var resultant = load.GetResultant().RoundToDecisive(3);
                    // Only Force loads get a resultant vector; any other load type prints zeros
                    // for Qx, Qy and Qz and adds nothing to sumForce, yet its moment is still
                    // printed and summed.
                    var resultantVector = load.LoadType == LoadType.Force
                        ? load.GetResultantVector().DeepCopy().RoundToDecisive(3)
                        : new Point3D();
                    // The moment is taken about new Point3D(), the same default value Reset uses
                    // as a zero total, so every load's moment refers to one point and the moments
                    // can be added.
                    var momentResultant = load.GetMomentAroundPoint(new Point3D()).DeepCopy().RoundToDecisive(3);
                    // Fourteen cells in column order: element, area, centroid x, y, z, resultant
                    // magnitude, q1, q2, force x, y, z, moment x, y, z.
                    Table.AddCell(element.Name).Build()
                        .AddCell(area).Build()
                        .AddCell(locationResultant.X).Build()
                        .AddCell(locationResultant.Y).Build()
                        .AddCell(locationResultant.Z).Build()
                        .AddCell(resultant).Build()
                        .AddCell(min).Build()
                        .AddCell(max).Build()
                        .AddCell(resultantVector.X).Build()
                        .AddCell(resultantVector.Y).Build()
                        .AddCell(resultantVector.Z).Build()
                        .AddCell(momentResultant.X).Build()
                        .AddCell(momentResultant.Y).Build()
                        .AddCell(momentResultant.Z).Build();
                    // The rounded values are accumulated, so the totals follow the printed figures
                    // before CreateSum rounds them once more.
                    sumForce.Add(resultantVector);
                    sumMoment.Add(momentResultant);
                }
            }
        }

        private FluentPDF.Table.ITableBuilder DefineColumns()
        {
            // Widths: 43 for the element, 20 for the area, three of 13 for the centroid, 27 for
            // the resultant, two of 13 for q1 and q2, and six of 17 for the force and moment
            // components. That makes 14 columns, matching the 14 cells of each row.
            return pdfBuilder.Add.Table()
                .AddColumn().Width(43).TextAlignment(HorizontalAlignment.Center)
                .AddColumn().Width(20)
                .AddColumn().Width(13).Duplicate(3).AddColumn().Width(27)
                .AddColumn().Width(13).Duplicate(2).AddColumn().Width(17)
                .DuplicateBuild(6);
        }

        private void CreateVariableHeaderRow()
        {
            // Second header row with one symbol per column in the same order as the cells written
            // in AddRows, closed by a bottom line.
            Table.AddCell(printingLanguage.ConnectedTo.UppercaseFirst()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("A").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("x").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("y").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("z").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("|").AppendMath("Q").AppendMathSubscript("Ek").Append("|")
                    .GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("q").AppendMathSubscript("1,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("q").AppendMathSubscript("2,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("x,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("y,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("Q").AppendMathSubscript("z,Ek").GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("x,Ek")
                    .GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("y,Ek")
                    .GetText()).Build()
                .AddCell(pdfBuilder.Add.Text("").AppendMath("M").AppendMathSubscript("z,Ek")
                    .GetText()).Build().AddBottomLine();
        }

        /// <summary>
        /// First header row: seven bold labels spanning 1, 1, 3, 1, 2, 3 and 3 columns, 14 in all,
        /// with the unit carried in each label's text.
        /// </summary>
        private void BuilderTopHeaderText() => Table.AddTopLine()
            .AddCell(pdfBuilder.Add.Text(elementTypesLanguage.Element ?? "").TextStyle.Bold().Size(FontSize.Normalsize)
                .Return().Build()).TextAlignment(HorizontalAlignment.Center).Build()
            .AddCell(pdfBuilder.Add.Text(pdfBuilder.Add.Text(geometryLanguage.Area.UppercaseFirst() + ", m")
                    .AppendMathSuperscript("2").GetText())
                .TextStyle.Bold()
                .Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(VerticalAlignment.Middle).Build()
            .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.CenterOfGravity.UppercaseFirst() + ", m")
                .TextStyle.Bold().Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(VerticalAlignment.Middle)
            .ColumnSpan(3).Build()
            .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Resultant.UppercaseFirst() + ", kN")
                .TextStyle
                .Bold().Size(FontSize.Normalsize).Return().Build()).TextAlignment(HorizontalAlignment.Center)
            .VerticalAlignment(VerticalAlignment.Middle).Build()
            .AddCell(pdfBuilder.Add
                .Text(pdfBuilder.Add.Text(mechanicsLanguage.Load.UppercaseFirst() + ", kN/m").AppendMathSuperscript("2")
                    .GetText()).TextStyle.Bold().Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(
                VerticalAlignment.Middle).ColumnSpan(2).Build()
            .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Force.UppercaseFirst() + " " +
                                  mechanicsLanguage.Resultant + ", kN").TextStyle.Bold()
                .Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3)
            .Build()
            .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Moment.UppercaseFirst() + " " +
                                  mechanicsLanguage.Resultant + ", kNm").TextStyle.Bold()
                .Size(FontSize.Normalsize).Return().Build()).VerticalAlignment(VerticalAlignment.Middle).ColumnSpan(3)
            .Build();

        private void CreateSum()
        {
            // Totals are rounded here even though each added term was already rounded in AddRows.
            sumForce.RoundToDecisive(3);
            sumMoment.RoundToDecisive(3);
            // Skips columns 0–6, puts "Σ=" in column 7, the q2 column, and places the totals in
            // columns 8–13 under the force and moment components. The group rules under 8–10 and
            // 11–13 are then added twice, with SkipCells(13) between the two pairs.
            Table.AddTopLine().SkipCells(7).AddCell("Σ=").TextAlignment(HorizontalAlignment.Left).Build()
                .AddCell(sumForce.X).TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumForce.Y).TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumForce.Z).TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumMoment.X).TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumMoment.Y).TextAlignment(HorizontalAlignment.Right).Build()
                .AddCell(sumMoment.Z).TextAlignment(HorizontalAlignment.Right).Build().AddLineBetween().StartIndex(8)
                .EndIndex(10).AddLineBetween().StartIndex(11).EndIndex(13).SkipCells(13).AddLineBetween()
                .StartIndex(8).EndIndex(10).AddLineBetween().StartIndex(11).EndIndex(13);
        }
    }
}
