/*
 * Writes bar internal forces to a ClosedXML worksheet as a bold header row followed by one row per
 * result point, for each selected beam-column or fictitious bar and each printable load
 * combination. The overload without a selection collects every beam-column guid, sorted by element
 * name, and passes them to the overload that takes a selection. That overload stores the sheet and
 * the start cell in fields, then writes the header, then the rows, then widens the columns.
 * SetHeader and AddBars share rowIndex and columnIndex, so the header has to come first because it
 * moves rowIndex down to the first data row. Once all rows are written, the used range of the
 * sheet becomes a table named after the sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using PREFAB.Services.Bars;

namespace WelveTia.Excel.Types
{
    public class BarResultExcel : IWorkSheetBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        /// <summary>
        /// These fields are set at the start of each AddToWorkSheet call and read by SetHeader and
        /// AddBars; rowIndex moves down as each row is written.
        /// </summary>
        private IXLWorksheet workSheet;
        private int rowIndex;
        private int columnIndex;
        /// <summary>
        /// Set by SetHeader to columnIndex + 10 and used only as the right end of the bold header
        /// range.
        /// </summary>
        private int columnCount;

        public BarResultExcel(
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService,
            IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex)
        {
            // The guid sequence is deferred, so it runs again each time AddBars calls Contains on
            // it.
            var allBeamColumns = elementJoinedMarkService.GetBeamColumnElements()
                .OrderBy(x => x.Element.Name).Select(x => x.Element.Guid);

            AddToWorkSheet(ws, rowIndex, inputColumnIndex, allBeamColumns);
        }

        /// <summary>
        /// rowIndex and inputColumnIndex give the top-left header cell; for example, (1, 1) puts
        /// the header in row 1, columns 1 to 10, and the data from row 2 down.
        /// </summary>
        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex, IEnumerable<Guid> barGuids)
        {
            workSheet = ws;
            this.rowIndex = rowIndex;
            columnIndex = inputColumnIndex;
            SetHeader();
            AddBars(barGuids);
            ws.Columns().AdjustToContents();
        }

        private void SetHeader()
        {
            // For example, columnIndex 1 gives columnCount 11.
            columnCount = columnIndex + 10;
            workSheet.Cell(rowIndex, columnIndex).Value = "Guid";
            workSheet.Cell(rowIndex, columnIndex + 1).Value = defaultLanguage.Name.UppercaseFirst();
            workSheet.Cell(rowIndex, columnIndex + 2).Value = mechanicsLanguage.LoadCombination.UppercaseFirst();
            workSheet.Cell(rowIndex, columnIndex + 3).Value = "x [m]";
            workSheet.Cell(rowIndex, columnIndex + 4).Value = "N [kN]";
            workSheet.Cell(rowIndex, columnIndex + 5).Value = "Ty' [kN]";
            workSheet.Cell(rowIndex, columnIndex + 6).Value = "Tz' [kN]";
            workSheet.Cell(rowIndex, columnIndex + 7).Value = "Mt [kNm]";
            workSheet.Cell(rowIndex, columnIndex + 8).Value = "My' [kNm]";
            workSheet.Cell(rowIndex, columnIndex + 9).Value = "Mz' [kNm]";
            workSheet.Range(rowIndex, columnIndex, rowIndex, columnCount).Style.Font.Bold = true;
            // Moves to the first data row so that AddBars does not overwrite the header.
            rowIndex++;
        }

        private void AddBars(IEnumerable<Guid> bars)
        {
            // A new results service is built on every call, with its other services resolved from
            // the IoC container next to the injected unit of work.
            var barResultsService = new BarResultsService(unitOfWork, IoC.Get<IElementJoinedMarkService>(), 
                IoC.Get<IJoinLoads>(), IoC.Get<IBarService>());
            // The combinations are listed once, so every bar gets the same combinations in the
            // same order.
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // Both queries keep only elements whose guid is in the selection. Beam-columns come
            // before fictitious bars, and each group is sorted by name on its own, so the order of
            // the selection is ignored and guids matching neither kind produce no rows.
            var beams = elementJoinedMarkService.GetBeamColumnElements().Where(x => bars.Contains(x.Element.Guid))
                .OrderBy(x => x.Element.Name).ToList();
            var fictitiousBeams = elementJoinedMarkService.GetFictitiousBarElements().Where(x => bars.Contains(x.Element.Guid))
                .OrderBy(x => x.Element.Name).ToList();
            var allBeams = new List<IElementDefinition<IBarLocationMark>>();
            allBeams.AddRange(beams);
            allBeams.AddRange(fictitiousBeams);
    
            // The division count is set before any GetCuttingForces call, and the service decides
            // how many LineResults each combination yields.
            barResultsService.SetDivisions(100);
            foreach (var beam in allBeams)
            {
                var cuttingResults = barResultsService.GetCuttingForces(beam.Element.Guid);

                foreach (var loadCombination in loadCombinations)
                {
                    // Each printed combination's results for this bar are looked up by the
                    // combination guid.
                    var results = cuttingResults[loadCombination.Guid];
                    for (int i = 0; i < results.LineResults.Count; i++)
                    {
                        // Force X, Y and Z go to the N, Ty' and Tz' columns, and Moment X, Y and Z
                        // go to Mt, My' and Mz', in the same offsets as the header.
                        var placement = results.LineResults[i].Placement;
                        var nx = results.LineResults[i].Force.X;
                        var ty = results.LineResults[i].Force.Y;
                        var tz = results.LineResults[i].Force.Z;
                        var mt = results.LineResults[i].Moment.X;
                        var my = results.LineResults[i].Moment.Y;
                        var mz = results.LineResults[i].Moment.Z;

                        workSheet.Cell(rowIndex, columnIndex).Value = beam.Element.Guid.ToString();
                        workSheet.Cell(rowIndex, columnIndex + 1).Value = beam.Element.Name;
                        workSheet.Cell(rowIndex, columnIndex + 2).Value = loadCombination.Name;
                        workSheet.Cell(rowIndex, columnIndex + 3).Value = placement;
                        workSheet.Cell(rowIndex, columnIndex + 4).Value = nx;
                        workSheet.Cell(rowIndex, columnIndex + 5).Value = ty;
                        workSheet.Cell(rowIndex, columnIndex + 6).Value = tz;
                        workSheet.Cell(rowIndex, columnIndex + 7).Value = mt;
                        workSheet.Cell(rowIndex, columnIndex + 8).Value = my;
                        workSheet.Cell(rowIndex, columnIndex + 9).Value = mz;

                        rowIndex++;
                    }
                }
            }

            // RangeUsed spans everything used on the sheet, header included; with no bars the
            // table holds the header row only.
            workSheet.RangeUsed().CreateTable(workSheet.Name);
        }
    }
}
