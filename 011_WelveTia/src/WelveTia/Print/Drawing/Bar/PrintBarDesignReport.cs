/*
 * Prints bar result charts for a set of bar elements, split by mark type into beams, columns and
 * fictitious bars. It fetches the calculated load combinations to print once and passes that same
 * list to three chart sections, each with a capitalized heading and its own section key.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.BuildingElements;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Fluent;

namespace WelveTia.Print.Drawing.Bar
{
    public class PrintBarDesignReport
    {
        private readonly ILoadCombinationService loadCombinationService;
        private readonly PREFAB.Print.Tables.Bars.PdfBarResultCharts pdfBarResultCharts;
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
        
        public PrintBarDesignReport(ILoadCombinationService loadCombinationService, PREFAB.Print.Tables.Bars.PdfBarResultCharts pdfBarResultCharts)
        {
            this.loadCombinationService = loadCombinationService;
            this.pdfBarResultCharts = pdfBarResultCharts;
        }
        
        internal void PrintSelection(IEnumerable<IElementDefinition<IBarLocationMark>> elements, IElementJoinedMarkService elementJoinedMarkService)
        {
            // Materialized once so all three sections receive the same combinations without
            // querying again.
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // Listed once so the three type filters below do not enumerate the input three times.
            var elementsList = elements.ToList();

            // Elements whose mark type is none of the three bar types are not printed.
            var beams = elementsList.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Beam)
                .ToList();
            var columns = elementsList.Where(x=>x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Column).ToList();
            var fictitiousBars = elementsList.Where(x =>  x.Mark.Type== Domain.DataTransferObject.Enums.ElementType.FictitiousBar).ToList();
            
            // Sections are printed in this order: beams, columns, fictitious bars; each call is
            // made even when its list is empty.
            pdfBarResultCharts.Print(beams, loadCombinations,buildingElementsLanguage.Beams.UppercaseFirst(), "BeamsSection");
            pdfBarResultCharts.Print(columns, loadCombinations,buildingElementsLanguage.Columns.UppercaseFirst(), "ColumnsSection");
            pdfBarResultCharts.Print(fictitiousBars, loadCombinations,buildingElementsLanguage.FictitiousBars.UppercaseFirst(), "FictitiousBarsSection");
        }
    }
}
