/*
 * Builds a ClosedXML workbook for a set of element GUIDs, holding either their results and loads
 * or their geometry, saves it to the stored file path and may then open it. Callers set the path
 * with SetFilePath before calling a Build method, since both builds save to that field. Each build
 * sorts the requested GUIDs by element kind, using the joined-mark service or the repositories. It
 * adds worksheets only for kinds that have members and hands each sheet to an injected writer.
 * Sheet names come from the language objects, and OpenExcel runs only after the workbook has been
 * disposed.
 */
using System;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Services.Settings;
using Domain.Services.Element;
using Domain.Services.Excel;
using WelveTia.Excel.Geometry;
using WelveTia.Excel.MaximumValues;
using WelveTia.Excel.Types;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.UnitOfWork;
using WelveTia.Excel.Loads;

namespace WelveTia.Excel
{
    public class ExcelBuilder : IExcelBuilder
    {
        /// <summary>
        /// Not readonly, because SetFilePath assigns it after construction; until then it is null,
        /// and SaveAs and OpenExcel both read it.
        /// </summary>
        private string filePath;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IDataServiceSettings dataServiceSettings;
        private readonly AnchorageResultExcel anchorageResultExcel;
        private readonly BarResultExcel barResultExcel;
        private readonly LineLoadsExcel lineLoadsExcel;
        private readonly PointLoadsExcel pointLoadExcel;
        private readonly DimensionResultExcel dimensionResultExcel;
        private readonly MaximumDimensionResultExcel maximumDimensionResultExcel;
        private readonly ShellGeometryExcel shellGeometryExcel;
        private readonly BarGeometryExcel barGeometryExcel;
        /// <summary>
        /// These four are created here rather than injected; their properties supply the localized
        /// texts used as sheet names.
        /// </summary>
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        

        public ExcelBuilder(IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService,
            IDataServiceSettings dataServiceSettings,
            AnchorageResultExcel anchorageResultExcel,
            DimensionResultExcel dimensionResultExcel,
            MaximumDimensionResultExcel maximumDimensionResultExcel,
            ShellGeometryExcel shellGeometryExcel,
            BarGeometryExcel barGeometryExcel,
            BarResultExcel barResultExcel,
            LineLoadsExcel lineLoadsExcel,
            PointLoadsExcel pointLoadExcel)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.dataServiceSettings = dataServiceSettings;
            this.anchorageResultExcel = anchorageResultExcel;
            this.dimensionResultExcel = dimensionResultExcel;
            this.maximumDimensionResultExcel = maximumDimensionResultExcel;
            this.shellGeometryExcel = shellGeometryExcel;
            this.barGeometryExcel = barGeometryExcel;
            this.barResultExcel = barResultExcel;
            this.lineLoadsExcel = lineLoadsExcel;
            this.pointLoadExcel = pointLoadExcel;
        }

        /// <summary>
        /// Returns this so the path and a build can be chained, e.g.
        /// SetFilePath(path).BuildExcelResults(guids); the path is not checked here.
        /// </summary>
        public IExcelBuilder SetFilePath(string inputFilePath)
        {
            this.filePath = inputFilePath;
            return this;
        }

        public void BuildExcelResults(IEnumerable<Guid> elementGuids)
        {
            // Copied once into a list so the filters below, which call Contains for every
            // candidate element, do not enumerate the caller's sequence again.
            var guids = elementGuids.ToList();
            // Anchorages are matched on the element of the rebar truss, not on the definition's
            // own element as the shell filter does.
            var anchorageGuids = elementJoinedMarkService.GetRebarTrussElements().Where(elementDefinition => guids.Contains(elementDefinition.Truss.Element.Guid)).Select(x => x.Truss.Element.Guid).ToList();
            var shellGuids = elementJoinedMarkService.GetFEMShellElements().Where(elementDefinition => guids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            // These two stay deferred queries until ToList is called on them further down.
            var barGuids = unitOfWork.BarRepository.Get(guids).Select(x => x.Guid);
            var fictitiousBarGuids = unitOfWork.FictitiousBarRepository.Get(guids).Select(x => x.Guid);
            
            //Create a new workbook
            using (var wb = new XLWorkbook())
            {
                // Each kind gets its sheets only when it has members, so the set of sheets depends
                // on which kinds the request contains.
                var covers = shellGuids.ToList();
                if (covers.Any())
                {
                    //Add shell results
                    var ws = wb.Worksheets.Add(elementTypesLanguage.ShellElements.UppercaseFirst());
                    dimensionResultExcel.AddToWorkSheet(ws, 1, 1, covers);

                    //Add maximum values
                    ws = wb.Worksheets.Add("Max");
                    maximumDimensionResultExcel.AddToWorkSheet(ws,1,1, covers);
                }

                var anchorages = anchorageGuids.ToList();
                if (anchorages.Any())
                {
                    //Add anchorage results
                    var ws = wb.Worksheets.Add(elementTypesLanguage.Anchorages.UppercaseFirst());
                    anchorageResultExcel.AddToWorkSheet(ws, 1, 1, anchorages);
                }

                var bars = barGuids.ToList();
                if (bars.Any())
                {
                    //Add bar results
                    var ws = wb.Worksheets.Add(printingLanguage.BeamsAndColumns.UppercaseFirst());
                    barResultExcel.AddToWorkSheet(ws, 1, 1, bars);
                }

                var fictitiousBars = fictitiousBarGuids.ToList();
                if (fictitiousBars.Any())
                {
                    //Add bar results
                    var ws = wb.Worksheets.Add(elementTypesLanguage.FictitiousBars.UppercaseFirst());
                    // Fictitious bars reuse the bar result writer but get a separate sheet name,
                    // which keeps names unique within the workbook.
                    barResultExcel.AddToWorkSheet(ws, 1, 1, fictitiousBars);
                }

                // Load sheets depend only on the request being non-empty, not on its element
                // kinds; all four load writers receive the full GUID list.
                if (guids.Any())
                {
                    //Add Load results
                    var ws = wb.Worksheets.Add(mechanicsLanguage.PointLoads.UppercaseFirst());
                    pointLoadExcel.AddPointLoadsToWorkSheet(ws, 1, 1, guids);
                    // Names built by concatenation go through SheetName so they fit Excel's
                    // 31-character limit on sheet names.
                    var sheetName = $"{elementTypesLanguage.Cover.UppercaseFirst()} {mechanicsLanguage.PointLoads}";
                    ws = wb.Worksheets.Add(SheetName(sheetName));
                    pointLoadExcel.AddCoverPointLoadsToWorkSheet(ws, 1, 1, guids);


                    sheetName = mechanicsLanguage.LineLoads.UppercaseFirst();
                    ws = wb.Worksheets.Add(SheetName(sheetName));
                    lineLoadsExcel.AddLineLoadsToWorkSheet(ws, 1, 1, guids);
                    
                    sheetName = $"{elementTypesLanguage.Cover.UppercaseFirst()} {mechanicsLanguage.LineLoads}";
                    ws = wb.Worksheets.Add(SheetName(sheetName));
                    lineLoadsExcel.AddCoverLineLoadsToWorkSheet(ws, 1, 1, guids);
                }

                // Saved inside the using block so the file is written before the workbook is
                // disposed; OpenExcel runs afterwards.
                wb.SaveAs(filePath);
            }
            OpenExcel();
        }
        
        public void BuildExcelGeometry(IEnumerable<Guid> elementGuids)
        {
            // Unlike BuildExcelResults, the input is not copied first, so elementGuids is
            // enumerated during each of these four filters.
            var trussGuids = elementJoinedMarkService.GetTrussElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var coverGuids = elementJoinedMarkService.GetFEMShellElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var beamGuids = elementJoinedMarkService.GetBeamColumnElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();
            var fictitiousGuids = elementJoinedMarkService.GetFictitiousBarElements().Where(elementDefinition => elementGuids.Contains(elementDefinition.Element.Guid)).Select(x => x.Element.Guid).ToList();

            //Create a new workbook
            using (var wb = new XLWorkbook())
            {
                var covers = coverGuids.ToList();
                if (covers.Any())
                {
                    //Add shell geometry
                    var ws = wb.Worksheets.Add(elementTypesLanguage.ShellElements.UppercaseFirst());
                    shellGeometryExcel.OuterGeometry(ws, 1, 1, covers);
                    
                    ws = wb.Worksheets.Add(geometryLanguage.Holes.UppercaseFirst());
                    shellGeometryExcel.Holes(ws, 1, 1, covers);
                }

                // Beams, fictitious bars and trusses share one sheet, listed in that order: beams
                // first, then fictitious bars, then trusses.
                var bars = beamGuids.ToList();
                bars.AddRange(fictitiousGuids.ToList());
                bars.AddRange(trussGuids.ToList());
                if (bars.Any())
                {
                    //Add bar geometry
                    var ws = wb.Worksheets.Add(printingLanguage.BeamsAndColumns.UppercaseFirst());
                    barGeometryExcel.Geometry(ws, 1, 1, bars);
                }

                // Title styling is applied only when shell geometry sheets were written.
                if (covers.Any())
                {
                    SetTitleStyles(wb);
                }

                wb.SaveAs(filePath);
            }
            OpenExcel();
        }

        /// <summary>
        /// Sets bold, centered, white-on-Accent1 formatting on the workbook's style object, then
        /// assigns that style to the ranges of the "Titles" named range. When no such named range
        /// exists, only the workbook style is changed.
        /// </summary>
        private void SetTitleStyles(IXLWorkbook workBook)
        {
            var xl = workBook.Style;
            xl.Font.Bold = true;
            xl.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
            xl.Fill.BackgroundColor = XLColor.FromTheme(XLThemeColor.Accent1);
            xl.Font.FontColor = XLColor.White;

            // The bool result is ignored; a missing name leaves title null, which the next check
            // handles.
            workBook.NamedRanges.TryGetValue("Titles", out var title);
            if (title != null)
            {
                title.Ranges.Style = xl;
            }
        }

        /// <summary>
        /// Shortens a name to at most 31 characters. A 35-character name becomes its first 31
        /// characters. A name of exactly 31 characters also reaches Substring(0, 31) and comes back
        /// unchanged.
        /// </summary>
        private static string SheetName(string value)
        {
            int max = 31; // excel style limit
            if (value.Length < max)
            {
                return value;
            }

            return value.Substring(0, max);
        }

        /// <summary>
        /// Opens the saved file only when the setting asks for it and a path is set; otherwise it
        /// returns without doing anything.
        /// </summary>
        private void OpenExcel()
        {
            if (!dataServiceSettings.GetOpenExcel())
            {
                return;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // .NET starts a document (not a program) only through the shell, which opens it with
            // its default program.
            Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
        }
    }
}
