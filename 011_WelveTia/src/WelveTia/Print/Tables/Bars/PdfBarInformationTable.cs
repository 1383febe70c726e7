/*
 * Builds a small PDF table describing one bar and places it just below the element registered as
 * "barHeader", registering the table itself as "BarTable". Print chooses the layout from the
 * mark's element type: fictitious bars get one table of length and stiffness values with a symbol
 * column, and all other bars get label/value rows for length, material and cross-section. The
 * table field is set by whichever branch runs, and later helpers append to it. The material and
 * section helpers also read barMark, which Print assigns just before calling them.
 */
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using System;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.Table;
using FluentPDF.File;
using Common.Language.Default;
using Common.Language.Geometry;
using PREFAB.Print.Tables.Bars.TableOfContent;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Mark.Fictitious;

namespace WelveTia.Print.Tables.Bars
{
    public class PdfBarInformationTable
    {

        private readonly IUnitOfWork unitOfWork;
        private readonly IPdfBuilder pdfBuilder; //PDF in the making, see FluentPDF
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// Supplies the material, localized material name, density and elasticity for a bar mark,
        /// each looked up through the unit of work.
        /// </summary>
        private readonly BarInformationService barInformationService = new BarInformationService();
        /// <summary>
        /// Supplied by the constructor; its mark type decides which table layout Print builds, and
        /// its mark provides the length shown in both layouts.
        /// </summary>
        private IElementDefinition<IBarLocationMark> barElement;
        /// <summary>
        /// Stays null until Print casts barElement for a non-fictitious bar, so the material and
        /// section helpers must only run after that cast.
        /// </summary>
        private IElementDefinition<IBarMark> barMark;

        /// <summary>
        /// Holds the table under construction; every AddCell chain in this class appends to it.
        /// </summary>
        private ITableBuilder table;


        public PdfBarInformationTable(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder, IElementDefinition<IBarLocationMark> barElement)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
            this.barElement = barElement;
        }

        /// <summary>
        /// Creates the bar information table.
        /// </summary>
        internal void Print()
        {
            // Fictitious bars carry stiffness values instead of a material and sections, so they
            // get their own table, and the return skips the regular one.
            if (barElement.Mark.Type == ElementType.FictitiousBar)
            {
                PrintFictitiousBarInformation();
                return;
            }

            // Anchors the table at the left-top of the "barHeader" build, offset by -10
            // vertically, so it sits beneath the header; the rows below add cells in label/value
            // pairs, one pair per row.
            table = pdfBuilder.ContinueCanvas().AddTable().InsertionPoint()
            .RelativeToBuildReference("barHeader").Offset(0, -10)
                .RectanglePosition(LocationRectangle.LeftTop)
                .AddColumn().Width(0).TextAlignment(HorizontalAlignment.Center)
                .DuplicateBuild(2).HeaderComplete().HorizontalAlignment(HorizontalAlignment.Center)
                .SetBuildReference("BarTable");

            // The length is rounded with RoundToDecisive and suffixed with " m".
            table.DefaultTextSize(FontSize.tiny).AddCell(geometryLanguage.Length.UppercaseFirst()).Build()
            .AddCell($"{barElement.Mark.GetLength().RoundToDecisive()} m").Build();

            // Must run before the two helpers below, since both read barMark.
            barMark = barElement.CastElementDefinition<IBarMark>();
            PrintMaterialInformation();
            PrintSectionInformation();
        }

        /// <summary>
        /// Prints the material information.
        /// </summary>
        private void PrintMaterialInformation()
        {
            // Each value is fetched separately from the service with the same unit of work and
            // mark.
            var material = barInformationService.GetMaterial(unitOfWork, barMark);
            var materialName = barInformationService.GetMaterialNameLanguageDependent(unitOfWork, barMark);
            var density = barInformationService.GetDensity(unitOfWork, barMark);
            var elasticity = barInformationService.GetElasticity(unitOfWork, barMark);

            // The material cell joins the localized name and material.Name, e.g. "Steel, S235",
            // capped at width 45. Density is rounded to whole numbers and gets a superscript 3 to
            // read as kg/m³. Elasticity is printed unrounded in MPa, and NewRow closes the block.
            table.AddCell(defaultLanguage.Material.UppercaseFirst()).Build().AddCell($"{materialName.UppercaseFirst()}, {material.Name}")
                .MaxWidth(45).Build().AddCell(mechanicsLanguage.Density.UppercaseFirst()).Build().AddCell(
                    pdfBuilder.Add.Text($"{density.Round(0)} kg/m").AppendMathSuperscript("3")
                    .GetStringBuilder().ToString())
                .Build().AddCell(mechanicsLanguage.ModulusOfElasticity.UppercaseFirst()).Build()
                .AddCell($"{elasticity} MPa").Build().NewRow();
        }

        private void PrintFictitiousBarInformation()
        {
            // The fictitious mark provides the stiffness and unit-mass values used in the rows
            // below.
            var fictBarMark = barElement.CastMark<IFictitiousBarMark>();

            // Uses three columns per row: label, formula symbol and value. The position and the
            // "BarTable" reference match the regular layout, so later builds can anchor to either
            // one.
            table = pdfBuilder.ContinueCanvas().AddTable().InsertionPoint()
            .RelativeToBuildReference("barHeader").Offset(0, -10)
                .RectanglePosition(LocationRectangle.LeftTop).
                AddColumn().Width(0).TextAlignment(HorizontalAlignment.Center)
                .DuplicateBuild(3).HeaderComplete().HorizontalAlignment(HorizontalAlignment.Center)
                .DefaultTextSize(FontSize.tiny)
                .SetBuildReference("BarTable");


            // Fills five rows of three cells: length, axial rigidity, two bending rigidities and
            // torsional rigidity, then mass per unit length. Stiffness values are rounded to three
            // decimals. Unit mass is multiplied by 1000 before rounding, so for example 0.0785
            // prints as "78.5 kg/m".
            table.AddCell(this.geometryLanguage.Length.UppercaseFirst()).Build().AddCell(pdfBuilder.Add.Text().AppendMath("L").GetStringBuilder().ToString())
            .Build().AddCell($"{barElement.Mark.GetLength().RoundToDecisive()} m").Build().AddCell(this.mechanicsLanguage.AxialRigidity.UppercaseFirst())
            .Build().AddCell(pdfBuilder.Add.Text().AppendMath("AE").GetStringBuilder().ToString())
            .Build().AddCell(pdfBuilder.Add.Text($"{fictBarMark.NormalStiffness.Round(3)} kN").GetStringBuilder().ToString())
            .Build().AddCell(this.mechanicsLanguage.BendingRigidity.UppercaseFirst())
            .Build().AddCell(pdfBuilder.Add.Text().AppendMath("I").AppendMathSubscript("1").AppendMath("E").GetStringBuilder().ToString())
            .Build().AddCell(pdfBuilder.Add.Text($"{fictBarMark.FirstAxisBendingStiffness.Round(3)} kNm").AppendMathSuperscript("2").GetStringBuilder().ToString())
            .Build().AddCell(this.mechanicsLanguage.BendingRigidity.UppercaseFirst())
            .Build().AddCell(pdfBuilder.Add.Text().AppendMath("I").AppendMathSubscript("2").AppendMath("E").GetStringBuilder().ToString())
            .Build().AddCell(pdfBuilder.Add.Text($"{ fictBarMark.SecondAxisBendingStiffness.Round(3)} kNm").AppendMathSuperscript("2").GetStringBuilder().ToString())
            .Build().AddCell(this.mechanicsLanguage.TorsionalRigidity.UppercaseFirst())
            .Build().AddCell(pdfBuilder.Add.Text().AppendMath("I").AppendMathSubscript("t").AppendMath("G").GetStringBuilder().ToString())
            .Build().AddCell(pdfBuilder.Add.Text($"{ fictBarMark.RotationStiffness.Round(3)} kNm").AppendMathSuperscript("2").GetStringBuilder().ToString())
            .Build().AddCell(this.mechanicsLanguage.MassPerUnitLength.UppercaseFirst())
            .Build().AddCell(pdfBuilder.Add.Text().AppendMath("ρ").AppendMathSubscript("1").GetStringBuilder().ToString())
            .Build().AddCell($"{(fictBarMark.UnitMass * 1000).Round(3)} kg/m").Build().NewRow();
        }

        /// <summary>
        /// Prints the Section Information
        /// </summary>
        private void PrintSectionInformation()
        {
            // Both GUIDs also serve as the keys of the section images that are read from the
            // canvas below.
            Guid startSectionGuid = this.barMark.Mark.StartSection;
            Guid endSectionGuid = this.barMark.Mark.EndSection;
            // First() on these lists throws if a section has no parts, so each section is expected
            // to have at least one.
            var startSectionMaterialPartGuids = this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(startSectionGuid);
            var endSectionMaterialPartGuids = this.unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(endSectionGuid);
            //_ maybe not the best solution, if sections comprise of different sections
            var startSectionName = this.unitOfWork.SectionRepository.Get(startSectionMaterialPartGuids.First())
                .NameSize;
            // Only the first part's NameSize is used as the label for the whole section.
            var endSectionName = this.unitOfWork.SectionRepository.Get(endSectionMaterialPartGuids.First())
                .NameSize;

            // A bar with the same start and end section gets a single cross-section row instead of
            // separate start and end rows.
            if (startSectionGuid.Equals(endSectionGuid))
            {
                // The value cell holds a nested two-column table: the section name, then the
                // section image read from the canvas by GUID string at height 6 and width 18, with
                // left padding 4. The ?? "" fallbacks keep null text out of the cells.
                table.AddCell(this.mechanicsLanguage.Crosssection.UppercaseFirst() ?? "").Build().AddCell(
                        pdfBuilder.Add.Table().AddColumn().Width(0).DuplicateBuild(2)
                            .HeaderComplete().DefaultTextSize(FontSize.tiny).HorizontalAlignment(HorizontalAlignment.Center).AddCell(startSectionName ?? "")
                            .Margin.SetAll(0).Padding.SetAll(0)
                            .Build().AddCell(pdfBuilder.Add.Images().ImageFromStream()
                                .ReadCanvas(startSectionGuid.ToString())
                                .Height(6).Width(18).Build()).Margin.SetAll(0)
                            .Padding.SetAllAnd(0).SetLeft(4)
                            .Build().Margin.SetAll(0)
                            .Padding.SetAll(0).Build()).Build();
                // Returning here prevents the start/end rows below from duplicating the same
                // section.
                return;
            }

            // Adds a start row and an end row, each with the same nested name-and-image table as
            // the single-section case and keyed by its own GUID.
            table.AddCell(this.mechanicsLanguage.StartCrossSection.UppercaseFirst() ?? "").Build().AddCell(
                    pdfBuilder.Add.Table().AddColumn().Width(0).DuplicateBuild(2)
                        .HeaderComplete().DefaultTextSize(FontSize.tiny).HorizontalAlignment(HorizontalAlignment.Center).AddCell(startSectionName ?? "")
                        .Build().AddCell(pdfBuilder.Add.Images().ImageFromStream()
                            .ReadCanvas(startSectionGuid.ToString())
                            .Height(6).Width(18).Build()).Margin.SetAll(0)
                        .Padding.SetAllAnd(0).SetLeft(4)
                        .Build().Margin.SetAll(0)
                        .Padding.SetAll(0).Build()).Build().AddCell(this.mechanicsLanguage.EndCrossSection.UppercaseFirst() ?? "")
                        .Build().AddCell(pdfBuilder.Add.Table().AddColumn().Width(0).DuplicateBuild(2)
                        .HeaderComplete().DefaultTextSize(FontSize.tiny).HorizontalAlignment(HorizontalAlignment.Center).AddCell(endSectionName ?? "")
                        .Build().AddCell(pdfBuilder.Add.Images().ImageFromStream()
                            .ReadCanvas(endSectionGuid.ToString())
                            .Height(6).Width(18).Build()).Margin.SetAll(0)
                        .Padding.SetAllAnd(0).SetLeft(4)
                        .Build().Margin.SetAll(0)
                        .Padding.SetAll(0).Build()).Build();
        }

    }
}
