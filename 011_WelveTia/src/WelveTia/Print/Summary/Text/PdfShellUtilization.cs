/*
 * Writes the shell edge-connection part of a printed summary: a headed block each for compression,
 * tension, shear and detach (sliding) utilization, then hands off to the anchorage section. For
 * each block the capacity utilization manager picks, from the guids of the shells' FEM marks, the
 * element with the highest utilization. Its value goes into a small two-column table: an
 * information or error image in the first column and a formula with the percentage in the second.
 * When there is no result, a placeholder table with the information image and a 0 % formula is
 * written instead. Tooltips on the image give the element, storey and load combination, but only
 * when the print settings ask for tooltips.
 */
using FluentPDF;
using FluentPDF.Action;
using FluentPDF.Canvas;
using FluentPDF.Common;
using static FluentPDF.Common.Fonts;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Text.Regular;
using iText.Layout.Element;
using WelveTia.Services.EnumConverters.Loads;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using System;
using System.Linq;
using Common.ExtensionMethods;

namespace WelveTia.Print.Summary.Text
{
    public class PdfShellUtilization
    {
        /// <summary>
        /// Label sources for headings and tooltip lines; each instance creates its own set.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new ();
        private readonly ArchitectureLanguage architectureLanguage = new ();
        private readonly MechanicsLanguage mechanicsLanguage = new ();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new ();

        private readonly DefaultLanguage defaultLanguage = new ();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
        private readonly PdfAnchorageUtilization pdfAnchorageUtilization;

        /// <summary>
        /// Stores the injected builder, selector, unit of work, utilization manager and anchorage
        /// printer; nothing else runs here.
        /// </summary>
        public PdfShellUtilization(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork,
            IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager,
            PdfAnchorageUtilization pdfAnchorageUtilization)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
            this.pdfAnchorageUtilization = pdfAnchorageUtilization;
        }

        /// <summary>
        /// Each block is placed relative to the last item on the canvas, so the order of calls sets
        /// the order on the page.
        /// </summary>
        public void CreateMaximumUtilizationInformation()
        {
            // The four utilization blocks are written only when at least one shell is not of type
            // Cover. With no shells, or only Cover shells, Any is false and just the anchorage
            // part follows.
            if (buildingSelector.Shells().SelectAll().Any(x => x.Mark.Type != ElementType.Cover))
            {
                CompressionUtilization();

                MaximumTensionUtilization();

                MaximumShearUtilization();

                MaximumDetachUtilization();
            }

            // Runs in every case, whether or not the shell blocks were written.
            pdfAnchorageUtilization.Create();
        }

        /// <summary>
        /// Sliding heading is 2 units below the previous table; then the detach result or a
        /// placeholder.
        /// </summary>
        private void MaximumDetachUtilization()
        {
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToLast().Offset(0, -2)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(printingLanguage.MaximumSlidingUtilization)
                .VerticalAlignment(VerticalAlignment.Bottom).Scaling.ExcludeFromGlobalScaling()
                .Build();

            // Guid of the shell whose detach utilization is highest among the FEM mark elements;
            // the tooltip and the utilization value below are both looked up by this guid.
            Guid elementMaximumCompressionUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetElementMaximumDetachUtilization(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            // A Guid.Empty governing load combination means no combination produced a detach
            // result, so a 0 % table is written and nothing else is read.
            if (designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumDetachUtilizationLoadCombination(elementMaximumCompressionUtilization) ==
                Guid.Empty)
            {
                AddEmptyTable(ShearDetachFormula(0));

                return;
            }

            double maximumShearUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationDetach(elementMaximumCompressionUtilization);

            // Zero or negative utilization is also shown as the 0 % placeholder rather than a real
            // value.
            if (maximumShearUtilization <= 0)
            {
                AddEmptyTable(ShearDetachFormula(0));

                return;
            }

            // The 10^-3 margin means the error image appears only above 1.001: a value of 1.0005
            // still shows information, while 1.002 shows error.
            BlockElementAction image = pdfBuilder.Add.Images().InformationImageType(1 < maximumShearUtilization - System.Math.Pow(10, -3) ? InfoType.Error : InfoType.Information).Build();

            // First cell holds the image with the tooltip (null when tooltips are off or the
            // element is not found), second holds the formula; the table is then placed at the
            // current position.
            UtilizationTable().AddCell(image)
                .Action.ToolTip(ShearToolTipDetach(elementMaximumCompressionUtilization), Regular)
                .Build().AddCell(
                    ShearDetachFormula(maximumShearUtilization)
                ).Build()
                .AddToDocumentHere();
        }

        /// <summary>
        /// Returns V_Ed / (C_Rd · μ) = p %, where p is the fraction times 100 rounded to one
        /// decimal, e.g. 0.8734 gives 87.3 %. Callers pass 0 for the placeholder.
        /// </summary>
        private string ShearDetachFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("V").AppendMathSubscript("Ed")
                .AppendMath(" / (C").AppendMathSubscript("Rd")
                .AppendMath(" ·\u03bc) ")
                .AppendEqual()
                .Append((maximumUtilization * 100).Round(1))
                .Append(" %")
                .GetText();
        }

        /// <summary>
        /// Compression heading is 10 units below the previous content, a wider gap than the 2 units
        /// the other blocks use.
        /// </summary>
        private void CompressionUtilization()
        {
            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToLast().Offset(0, -10)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(printingLanguage.MaximumCompressionUtilization)
                .VerticalAlignment(VerticalAlignment.Bottom).Scaling.ExcludeFromGlobalScaling()
                .Build();

            MaximumCompressionUtilization();
        }

        private void MaximumCompressionUtilization()
        {
            // Unlike the shear and detach blocks, compression does not check for a governing load
            // combination; it relies on the utilization value alone.
            Guid elementMaximumCompressionUtilization = designEdgeConnectionCapacityUtilizationManager.GetCompression().GetElementMaximumUtilization(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            double maximumCompressionUtilization = designEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilization(elementMaximumCompressionUtilization);

            // Values of 0 or less fall back to the 0 % placeholder.
            if (maximumCompressionUtilization <= 0)
            {
                AddEmptyTable(CompressionFormula(0));

                return;
            }

            // No tolerance here: anything strictly above 1.0 shows the error image.
            BlockElementAction image = pdfBuilder.Add.Images().InformationImageType(1 < maximumCompressionUtilization ? InfoType.Error : InfoType.Information).Build();

            UtilizationTable().AddCell(image)
                .Action.ToolTip(ToolTip(elementMaximumCompressionUtilization), Regular)
                .Build().AddCell(
                    CompressionFormula(maximumCompressionUtilization)
                ).Build()
                .HorizontalAlignment(HorizontalAlignment.Center).Build();
        }

        /// <summary>
        /// Shows σ_Ed / f_cd with the fraction scaled to a percentage and rounded to one decimal,
        /// the same way as the shear formulas.
        /// </summary>
        private string CompressionFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("σ").AppendMathSubscript("Ed")
                .AppendMath(" / f").AppendMathSubscript("cd")
                .AppendEqual()
                .Append((maximumUtilization * 100).Round(1))
                .Append(" %")
                .GetText();
        }

        /// <summary>
        /// Tension works in percent from the start, unlike the other blocks, which keep the raw
        /// fraction until formatting.
        /// </summary>
        private void MaximumTensionUtilization()
        {
            pdfBuilder
                .ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToLast().Offset(0, -2)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(printingLanguage.MaximumTensionUtilization)
                .VerticalAlignment(VerticalAlignment.Bottom).Scaling.ExcludeFromGlobalScaling()
                .Build();


            Guid elementMaximumTensionUtilization = designEdgeConnectionCapacityUtilizationManager.GetTension().GetElementMaximumUtilization(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            // Converted to percent and rounded before any comparison, e.g. 0.0123 becomes 1.2 and
            // 1.05 becomes 105.
            double maximumTensionUtilization = (designEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilization(elementMaximumTensionUtilization) * 100).Round(1);

            // The threshold is in percent: results of 1.0 % or less, such as 0.8, are printed as
            // the 0 % placeholder.
            if (maximumTensionUtilization <= 1)
            {
                AddEmptyTable(TensionFormula(0));

                return;
            }

            // Error when the rounded percentage exceeds 100, e.g. 100.4 shows error and 100.0
            // shows information.
            BlockElementAction image = pdfBuilder.Add.Images().InformationImageType(100 < maximumTensionUtilization ? InfoType.Error : InfoType.Information).Build();

            UtilizationTable().AddCell(image)
                .Action.ToolTip(TensionToolTip(elementMaximumTensionUtilization), Regular)
                .Build().AddCell(
                    TensionFormula(maximumTensionUtilization)
                ).Build()
                .AddToDocumentHere();
        }

        /// <summary>
        /// Appends the value unchanged because the tension caller already passes a rounded
        /// percentage; passing a raw fraction here would print it without scaling.
        /// </summary>
        private string TensionFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("σ").AppendMathSubscript("t,Ed")
                .AppendMath(" / f").AppendMathSubscript("t,d")
                .AppendEqual()
                .Append(maximumUtilization)
                .Append(" %")
                .GetText();
        }

        /// <summary>
        /// The element is chosen before the heading is written, using the shear queries that leave
        /// out detach.
        /// </summary>
        private void MaximumShearUtilization()
        {
            Guid elementMaximumShearUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetElementMaximumUtilizationNoDetach(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            pdfBuilder.ContinueCanvas()
                .AddText()
                .InsertionPoint().RelativeToLast().Offset(0, -2)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(printingLanguage.MaximumShearUtilization)
                .VerticalAlignment(VerticalAlignment.Bottom).Scaling.ExcludeFromGlobalScaling()
                .Build();

            // No governing no-detach load combination means no shear result, so a 0 % table
            // follows.
            if (designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationLoadCombinationNoDetach(elementMaximumShearUtilization) ==
                Guid.Empty)
            {
                AddEmptyTable(ShearFormula(0));

                return;
            }

            double maximumShearUtilization = designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationNoDetach(elementMaximumShearUtilization);

            if (maximumShearUtilization <= 0)
            {
                AddEmptyTable(ShearFormula(0));

                return;
            }

            // Same 0.001 margin as the detach block: error only above 1.001.
            BlockElementAction image = pdfBuilder.Add.Images().InformationImageType(1 < maximumShearUtilization - System.Math.Pow(10, -3) ? InfoType.Error : InfoType.Information).Build();

            UtilizationTable().AddCell(image)
                .Action.ToolTip(ShearToolTip(elementMaximumShearUtilization), Regular)
                .Build().AddCell(
                    ShearFormula(maximumShearUtilization)
                ).Build()
                .HorizontalAlignment(HorizontalAlignment.Center)
                .AddToDocumentHere();

        }

        /// <summary>
        /// Shows V_Ed / V_Rd = p %, with p being the no-detach utilization times 100 rounded to one
        /// decimal; 0 gives the placeholder text.
        /// </summary>
        private string ShearFormula(double maximumUtilization)
        {
            return pdfBuilder.Add.Text()
                .AppendMath("V").AppendMathSubscript("Ed")
                .AppendMath(" / V").AppendMathSubscript("Rd")
                .AppendEqual()
                .Append((maximumUtilization * 100).Round(1))
                .Append(" %")
                .GetText();
        }

        /// <summary>
        /// Compression tooltip. Returns null when tooltips are disabled or when no physical shell
        /// mark matches the guid. Note that the element is looked up among physical marks here,
        /// while the shear tooltips use FEM marks.
        /// </summary>
        private string ToolTip(Guid elementMaximumCompressionUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }

            var connector = buildingSelector.Shells().GetPhysicalMarks()
                .FirstOrDefault(x => x.Element.Guid == elementMaximumCompressionUtilization);

            if (connector == null)
            {
                return null;
            }

            // The load combination is fetched by the compression manager's governing combination
            // for this element and used without a null check, unlike the tension tooltip.
            var loadCombination =
                unitOfWork.LoadCombinationRepository.Get(
                    designEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilizationLoadCombination(elementMaximumCompressionUtilization));

            // Four lines: element name, storey, load combination type name, and the load
            // combination NameId passed through AbbreviationLongString with 75.
            return pdfBuilder.Add.Text(
                    buildingElementsLanguage.Element.UppercaseFirst() + " - " + connector.Mark.Name)
                .AppendLine()
                .AppendLine(
                    architectureLanguage.Storey.UppercaseFirst() + " - " + connector.GetStorey().Name)
                .AppendLine(mechanicsLanguage.LoadCombination.UppercaseFirst() + " " +
                            defaultLanguage.Type + " - " +
                            new LoadCombinationStringConverter().GetLoadCombinationTypeName(
                                loadCombination.LoadCombinationType))
                .Append((mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + loadCombination.NameId())
                .AbbreviationLongString(75))
                .GetText();
        }

        /// <summary>
        /// Tension tooltip. It has the same null cases as the others, plus an empty string when the
        /// repository has no load combination for the guid.
        /// </summary>
        private string TensionToolTip(Guid elementMaximumTensionUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }

            var connector = buildingSelector.Shells().GetPhysicalMarks()
                .FirstOrDefault(x => x.Element.Guid == elementMaximumTensionUtilization);

            if (connector == null)
            {
                return null;
            }

            var loadCombination =
                unitOfWork.LoadCombinationRepository.Get(
                    designEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilizationLoadCombination(elementMaximumTensionUtilization));

            if (loadCombination == null)
            {
                return "";
            }

            return pdfBuilder.Add.Text(
                    buildingElementsLanguage.Element.UppercaseFirst() + " - " + connector.Mark.Name)
                .AppendLine()
                .AppendLine(
                    architectureLanguage.Storey.UppercaseFirst() + " - " + unitOfWork.StoreyRepository.Get(connector.Element.Storey).Name)
                .AppendLine(mechanicsLanguage.LoadCombination.UppercaseFirst() + " " +
                            defaultLanguage.Type + " - " +
                            new LoadCombinationStringConverter().GetLoadCombinationTypeName(
                                loadCombination.LoadCombinationType))
                .Append((mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + loadCombination.NameId())
                .AbbreviationLongString(75))
                .GetText();
        }

        /// <summary>
        /// Shear tooltip for the no-detach result. It matches the element among FEM marks, the same
        /// set the element was chosen from in MaximumShearUtilization.
        /// </summary>
        private string ShearToolTip(Guid elementMaximumShearUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }

            var connector = buildingSelector.Shells().GetFEMMarks()
                .FirstOrDefault(x => x.Element.Guid == elementMaximumShearUtilization);

            if (connector == null)
            {
                return null;
            }

            // MaximumShearUtilization already checked that this combination guid is not empty
            // before the tooltip is built.
            var loadCombination =
                unitOfWork.LoadCombinationRepository.Get(designEdgeConnectionCapacityUtilizationManager.GetShear().
                    GetMaximumUtilizationLoadCombinationNoDetach(elementMaximumShearUtilization));

            return pdfBuilder.Add.Text(
                    buildingElementsLanguage.Element.UppercaseFirst() + " - " + connector.Mark.Name)
                .AppendLine()
                .AppendLine(
                    architectureLanguage.Storey.UppercaseFirst() + " - " + unitOfWork.StoreyRepository.Get(connector.Element.Storey).Name)
                .AppendLine(mechanicsLanguage.LoadCombination.UppercaseFirst() + " " +
                            defaultLanguage.Type + " - " +
                            new LoadCombinationStringConverter().GetLoadCombinationTypeName(
                                loadCombination.LoadCombinationType))
                .Append((mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + loadCombination.NameId())
                .AbbreviationLongString(75))
                .GetText();
        }

        /// <summary>
        /// Detach tooltip. It uses the detach load combination query, the counterpart of the check
        /// in MaximumDetachUtilization.
        /// </summary>
        private string ShearToolTipDetach(Guid elementMaximumShearUtilization)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
            {
                return null;
            }

            var connector = buildingSelector.Shells().GetFEMMarks()
                .FirstOrDefault(x => x.Element.Guid == elementMaximumShearUtilization);

            if (connector == null)
            {
                return null;
            }

            var loadCombination =
                unitOfWork.LoadCombinationRepository.Get(
                    designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumDetachUtilizationLoadCombination(elementMaximumShearUtilization));

            return pdfBuilder.Add.Text(
                    buildingElementsLanguage.Element.UppercaseFirst() + " - " + connector.Mark.Name)
                .AppendLine()
                .AppendLine(
                    architectureLanguage.Storey.UppercaseFirst() + " - " + unitOfWork.StoreyRepository.Get(connector.Element.Storey).Name)
                .AppendLine(mechanicsLanguage.LoadCombination.UppercaseFirst() + " " +
                            defaultLanguage.Type + " - " +
                            new LoadCombinationStringConverter().GetLoadCombinationTypeName(
                                loadCombination.LoadCombinationType))
                .Append((mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + loadCombination.NameId())
                .AbbreviationLongString(75))
                .GetText();
        }

        /// <summary>
        /// Starts a two-column table 2 units below the last placed item, anchored at its left-top
        /// corner. DuplicateBuild(2) produces two columns with the same width setting, and
        /// HeaderComplete returns the builder ready for body cells, so callers add exactly two
        /// cells: image then formula.
        /// </summary>
        private ITableBuilder UtilizationTable()
        {
            return
                pdfBuilder.ContinueCanvas()
                    .AddTable()
                    .InsertionPoint().RelativeToLast().Offset(0, -2)
                    .RectanglePosition(LocationRectangle.LeftTop)
                    .AddColumn().Width(-1).DuplicateBuild(2)
                    .HorizontalAlignment(HorizontalAlignment.Center)
                    .HeaderComplete();
        }

        /// <summary>
        /// Placeholder row: always the information image with no tooltip, beside the given formula
        /// text (which callers build with 0), placed at the current position.
        /// </summary>
        private void AddEmptyTable(string formula)
        {
            UtilizationTable()
                .AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Information).Build())
                .Build().AddCell(formula)
                .Build().AddToDocumentHere();
        }
    }
}
