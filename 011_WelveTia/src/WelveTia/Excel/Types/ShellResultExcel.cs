/*
 * Collects the line result rows for one shell. GetResults keeps only the dimension results whose
 * load combination is marked for printing. It groups them by line index and asks
 * SelectLineResultsExcel for the rows of each line, appending them all to one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Domain.Models.Dimension.Mark.Covers;

namespace WelveTia.Excel.Types
{
    public class ShellResultExcel
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly SelectLineResultsExcel selectLineResultsExcel;

        /// <summary>
        /// GetResults returns this list itself, so the next call clears and refills what an earlier
        /// caller received.
        /// </summary>
        private readonly List<LineResultExcel> excelList = new List<LineResultExcel>();

        public ShellResultExcel(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, SelectLineResultsExcel selectLineResultsExcel)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.selectLineResultsExcel = selectLineResultsExcel;
        }

        public IEnumerable<LineResultExcel> GetResults(IElementDefinition<ICoverMark> shell)
        {
            // Materialized once so the filter below checks against a fixed list instead of
            // querying the service for every result.
            var loadCombinationGuids = loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid).ToList();

            excelList.Clear();

            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(shell.Element.Guid).Where(dimensionResult => loadCombinationGuids.Contains(dimensionResult.LoadCombinationGuid)).ToList();

            var lineIndices = new HashSet<int>(dimensionResults.Select(x => x.LineIndex));

            foreach (var lineIndex in lineIndices)
            {
                var dimensionResultsOfLine = dimensionResults.Where(x => x.LineIndex == lineIndex).ToList();

                if (dimensionResultsOfLine.Any())
                {
                    excelList.AddRange(selectLineResultsExcel.GetResults(shell, dimensionResultsOfLine));
                }
            }

            return excelList;
        }
    }
}
