/*
 * Builds shell tooltip strings with the PDF text builder, in two variants that work the same way.
 * Each first checks the print settings tooltip flag through the unit of work and returns null if
 * it is off. Otherwise it chains the shell name, its thickness and the rest onto one text and
 * reads it out with GetText. Only the regular shell's material lines come from PdfMaterialToolTip.
 */
using System;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.File;
using WelveTia.Print.Material;

namespace WelveTia.Print.Element
{
    /// <summary>
    /// Builds the tooltip text of a shell in the drawings: its name, thickness and material
    /// properties; a fictitious shell has no material, so its density and thicknesses are shown.
    /// Returns null when tooltips are turned off in print settings.
    /// </summary>
    public class PdfShellInformationText
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfMaterialToolTip pdfMaterialToolTip;

        public PdfShellInformationText(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfMaterialToolTip pdfMaterialToolTip)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pdfMaterialToolTip = pdfMaterialToolTip;
        }

        public string ShellInformationToolTip(IElementDefinition<ISlabMark> shell, Guid loadCombinationGuid = default)
        {
            // Callers get null rather than an empty string, so the check must stay ahead of any
            // text building.
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) return null;

            // Thickness is multiplied by 1000 before " mm" is added, so a Thickness of 0.2 is
            // shown as 200 mm.
            return pdfBuilder.Add.Text(shell.Element.Name).AppendLine()
                .AppendMath("t").AppendEqual().Append(shell.Mark.Thickness * 1000).Append(" mm").AppendLine()
                .Append(pdfMaterialToolTip.MaterialInformation(shell.Mark, loadCombinationGuid))
                .GetText();
        }

        /// <summary>
        /// T1, T2 and the density are appended as they are, with no unit and no scaling, unlike the
        /// thickness.
        /// </summary>
        public string FictitiousShellInformationToolTip(IElementDefinition<IFictitiousShellMark> shell, Guid loadCombinationGuid = default)
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) return null;

            return pdfBuilder.Add.Text(shell.Element.Name).AppendLine()
                .AppendMath("t").AppendEqual().Append(shell.Mark.Thickness * 1000).Append(" mm").AppendLine()
                .AppendMath("T").AppendSubScript("1").AppendEqual().Append(shell.Mark.T1).AppendLine()
                .AppendMath("T").AppendSubScript("2").AppendEqual().Append(shell.Mark.T2).AppendLine()
                .AppendMath("ρ").AppendEqual().Append(shell.Mark.Density)
                .GetText();
        }
    }
}
