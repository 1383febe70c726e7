using System;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.File;
using WelveTia.Print.Material;

namespace WelveTia.Print.Drawing.Object
{
    /// <summary>
    /// Builds the tooltip of a bar in the drawings: its name, its start section and its material
    /// properties for the given load combination (none when no combination is selected).
    /// </summary>
    public class PdfBarInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfMaterialToolTip pdfMaterialToolTip;

        public PdfBarInformation(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfMaterialToolTip pdfMaterialToolTip)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pdfMaterialToolTip = pdfMaterialToolTip;
        }

        public iText.Layout.Element.IBlockElement ToolTip(IElementDefinition<IBarMark> bar, ILoadCombination loadCombination)
        {
            // When tooltips are turned off in print settings the bar is drawn without tooltip.
            if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip()) return null;
            var loadCombinationGuid = loadCombination?.Guid ?? Guid.Empty;

            return pdfBuilder.Add.Table()
                .AddColumn().Width(-1).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .DuplicateBuild(2)
                .AddCell(pdfBuilder.Add.Text(bar.Element.Name).TextStyle.Bold().Return().Build()).ColumnSpan(2)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build()
                .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(bar.Mark.StartSection.ToString()).Build())
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .Build()
                .AddCell(pdfMaterialToolTip.MaterialInformation(bar.Mark, loadCombinationGuid).ToString())
                .Build()
                .Build();
        }
    }
}
