/*
 * Writes a block of truss forces for anchorage elements into a worksheet: two header rows, then
 * one row per anchorage. Each row holds the anchorage's guid, its name, its force for each
 * printable calculated load combination, and its largest compression and tension forces. The
 * worksheet, current row and start column are kept in fields. AddToWorkSheet sets them, SetHeader
 * writes the header and leaves rowIndex on the first data row, and AddAnchorages continues from
 * there, so the calls must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Models.Dimension;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using JetBrains.Annotations;

namespace WelveTia.Excel.Types
{
    [UsedImplicitly]
    public class AnchorageResultExcel : IWorkSheetBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ITrussForce trussForce;
        private readonly MechanicsLanguage mechanicsLanguage= new MechanicsLanguage();
        private readonly DefaultLanguage defaultLanguage= new DefaultLanguage();
        private IXLWorksheet workSheet;
        private int rowIndex;
        private int columnIndex;
        private int columnCount;

        public AnchorageResultExcel(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService, ITrussForce trussForce)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.trussForce = trussForce;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex)
        {
             // Without an explicit selection, all rebar truss elements are written, ordered by
             // element name.
             var anchorages = elementJoinedMarkService.GetRebarTrussElements().OrderBy(x=> x.Truss.Element.Name).Select(x => x.Truss.Element.Guid);
            AddToWorkSheet(ws, rowIndex, inputColumnIndex, anchorages);
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex, IEnumerable<Guid> anchorageGuids)
        {
            workSheet = ws;
            this.rowIndex = rowIndex;
            columnIndex = inputColumnIndex;
            SetHeader();
            AddAnchorages(anchorageGuids);
            ws.Columns().AdjustToContents();
        }

        private void SetHeader()
        {
            var loadCombinations = (loadCombinationService.GetAllCalculatedToPrint()).ToList();
            // columnCount is an absolute column number, not a count; it is the right edge of the
            // bold header range.
            columnCount = columnIndex + 4 + loadCombinations.Count;
            workSheet.Cell(rowIndex, columnIndex + 2).Value=mechanicsLanguage.Force.UppercaseFirst();
            rowIndex++;
            workSheet.Cell(rowIndex, columnIndex).Value = "Guid";
            workSheet.Cell(rowIndex, columnIndex + 1).Value = defaultLanguage.Name.UppercaseFirst();
            // With start column 1 and three combinations, the names go to columns 3, 4 and 5, max
            // compression to column 6 and max tension to column 7.
            var i = 1;
            foreach (var loadCombination in loadCombinations)
            {
                // Header columns and the values both come from GetAllCalculatedToPrint, so the
                // value columns line up with the combination names.
                workSheet.Cell(rowIndex, columnIndex + 1 + i).Value = loadCombination.Name;
                i++;
            }
            workSheet.Cell(rowIndex, columnIndex + 1 + i).Value = $"{defaultLanguage.Max.UppercaseFirst()} {mechanicsLanguage.Compression}";
            i++;
            workSheet.Cell(rowIndex, columnIndex + 1 + i).Value = $"{defaultLanguage.Max.UppercaseFirst()} {mechanicsLanguage.Tension}";
            rowIndex++;
            // rowIndex has moved down two rows by now, so this range covers both header rows.
            workSheet.Range(rowIndex - 2, columnIndex, rowIndex - 1, columnCount).Style.Font.Bold = true;
        }

        private void AddAnchorages(IEnumerable<Guid> anchorages)
        {
            foreach (var anchorageGuid in anchorages)
            {
                // First throws if a guid is not one of the rebar truss elements.
                IAnchorage anchorage = elementJoinedMarkService.GetRebarTrussElements().First(x=> x.Truss.Element.Guid == anchorageGuid);
                workSheet.Cell(rowIndex, columnIndex).Value = anchorageGuid.ToString();
                workSheet.Cell(rowIndex, columnIndex + 1).Value = anchorage.Truss.Element.Name;
                var i = 1;
                foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint().ToList())
                {
                    // Forces are rounded to three decimals, and each lands in the column of its
                    // combination, following the header's positions.
                    workSheet.Cell(rowIndex, columnIndex + 1 + i).Value = trussForce.GetForce(anchorageGuid, loadCombination.Guid).Round(3);
                    i++;
                }
                workSheet.Cell(rowIndex, columnIndex + 1 + i).Value = trussForce.GetAbsoluteMaximumCompressionForce(anchorageGuid).Round(3);
                i++;
                workSheet.Cell(rowIndex, columnIndex + 1 + i).Value = trussForce.GetAbsoluteMaximumTensionForce(anchorageGuid).Round(3);
                rowIndex++;
            }
        }
    }
}
