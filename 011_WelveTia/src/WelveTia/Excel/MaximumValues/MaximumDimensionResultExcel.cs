/*
 * Builds a table of extreme edge results for the selected shell elements and inserts it into a
 * worksheet. GetTable goes through each calculated load combination type and fetches the maximum
 * results for the selection within that type. For every edge line of every shell, it adds rows for
 * each force type and extremum type, once as a resultant and once as a line distribution. The loop
 * stores the current shell, line index, edge end points and edge connection in fields, and Row and
 * GetValue read them, so those fields must be set for the line being written before either is
 * called. AddToWorkSheet then formats the coordinate headers and sizes the columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Math;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Common.Language.Math;
using Common.Math;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Excel;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using WelveTia.Services.EnumConverters.Loads;

namespace WelveTia.Excel.MaximumValues
{
    [UsedImplicitly]
    public class MaximumDimensionResultExcel : IWorkSheetBuilder
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly LoadCombinationStringConverter loadCombinationStringConverter = new LoadCombinationStringConverter();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly MathLanguage mathLanguage = new MathLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ExcelLanguage excelLanguage = new ExcelLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly ExtremumStringConverter extremumStringConverter = new ExtremumStringConverter();
        /// <summary>
        /// The current shell, line index, global edge end points and edge connection. GetTable sets
        /// them for each line before calling Row, which reads them here instead of taking them as
        /// parameters.
        /// </summary>
        private Point3D start;
        private Point3D end;
        private IElementDefinition<ICoverMark> shell;
        private int lineIndex;
        private IEdgeConnection edgeConnectionType;

        public MaximumDimensionResultExcel([NotNull] IUnitOfWork unitOfWork, [NotNull] ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet([NotNull] ClosedXML.Excel.IXLWorksheet ws, int rowIndex, int inputColumnIndex, [NotNull] IEnumerable<Guid> shellGuids)
        {
            // The table's header row lands on rowIndex, so the loop below formats header cells of
            // that same row.
            ws.Cell(rowIndex, inputColumnIndex).InsertTable(GetTable("max", shellGuids.ToList()), ws.Name);
            // Worksheet columns inputColumnIndex + 11 to + 16 hold table columns 11 to 16, the x1
            // to z2 headers. Substring(1) superscripts from the second character on, then
            // Substring(2) resets everything after it, so only that one character stays raised: in
            // "x1 [m]" only the 1 is raised.
            for (int i = inputColumnIndex + 11; i < inputColumnIndex + 11 + 6; i++)
            {
                var cell = ws.Cell(rowIndex, i);
                cell.GetRichText().Substring(1).VerticalAlignment = ClosedXML.Excel.XLFontVerticalTextAlignmentValues.Superscript;
                cell.GetRichText().Substring(2).VerticalAlignment = ClosedXML.Excel.XLFontVerticalTextAlignmentValues.Baseline;
            }
            ws.Columns().AdjustToContents();
        }

        private DataTable GetTable([NotNull] string tableName, [NotNull] IList<Guid> selection)
        {
            var geometry = new GeometryLanguage();
            // Column order is fixed here. Row returns its values in the same order, so adding,
            // removing or moving a column needs the same change there.
            DataTable table = new DataTable() {TableName = tableName };
            //0
            table.Columns.Add($"{elementTypesLanguage.Element.UppercaseFirst()} Guid", typeof(Guid));
            //1
            table.Columns.Add($"{elementTypesLanguage.Element.UppercaseFirst()} {defaultLanguage.Name}", typeof(string));
            //2
            table.Columns.Add($"{excelLanguage.LineIndex}", typeof(int));
            //3
            table.Columns.Add($"{defaultLanguage.EdgeConnection} {defaultLanguage.Name}", typeof(string));
            //4
            table.Columns.Add($"{mathLanguage.ExtremumType.UppercaseFirst()}", typeof(string));
            //5
            table.Columns.Add($"{mechanicsLanguage.Force.UppercaseFirst()} {defaultLanguage.Type}", typeof(string));
            //6
            table.Columns.Add($"{mechanicsLanguage.Force.UppercaseFirst()} {geometry.Direction}", typeof(string));
            //7
            table.Columns.Add($"{defaultLanguage.Value.UppercaseFirst()}", typeof(double));
            //8
            table.Columns.Add($"{defaultLanguage.Unit.UppercaseFirst()}", typeof(string));
            //9
            table.Columns.Add($"{mechanicsLanguage.LoadCombination.UppercaseFirst()} {defaultLanguage.Type}", typeof(string));
            //10
            table.Columns.Add($"{mechanicsLanguage.LoadCombination.UppercaseFirst()}", typeof(string));
            //11
            table.Columns.Add("x1 [m]", typeof(double));
            //12
            table.Columns.Add("y1 [m]", typeof(double));
            //13
            table.Columns.Add("z1 [m]", typeof(double));
            //14
            table.Columns.Add("x2 [m]", typeof(double));
            //15
            table.Columns.Add("y2 [m]", typeof(double));
            //16
            table.Columns.Add("z2 [m]", typeof(double));
            //17
            table.Columns.Add($"{geometry.Length} [m]", typeof(double));

            // Each load combination type is queried separately, so the same shell and line appear
            // once per type, with extremes taken only over that type's combinations.
            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesCalculated())
            {
                //Guids of all calculated load combinations of this type
                var loadCombinationGuids = loadCombinationService.GetAllLoadCombinationsCalculatedByType(loadCombinationType).Select(x => x.Guid).ToList();

                //Get results
                IElementsResultValueSelector<IDimensionElementResultValueSelector, IDimensionResult> result = unitOfWork.DimensionResultRepository.GetMaximumResult(selection, loadCombinationGuids);

                foreach (var shellGuid in selection)
                {
                    // First throws if the guid is not among the FEM shell elements, so every
                    // selected guid must belong to a shell.
                    shell = elementJoinedMarkService.GetFEMShellElements().First(x => x.Element.Guid == shellGuid);
                    IDimensionElementResultValueSelector elementResult = result.GetElement(shellGuid);
                    // Line indices come from the ForceX results only. GetValue later looks each
                    // index up in every force type's results and throws if it is missing there.
                    foreach (var lineResultIndex in elementResult.GetResults(ForceType.ForceX).Select(x => x.GetLineIndex()))
                    {
                        lineIndex = lineResultIndex;
                        IEdge edge = shell.Mark.GetEdge(lineIndex);
                        // Edge points are local to the shell. They are moved to global coordinates
                        // with the element's rotation and placement and rounded to three decimals,
                        // and these rounded values feed both the coordinate columns and the length
                        // column.
                        start = edge.Points.First().TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement).Round(3);
                        end = edge.Points.Last().TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement).Round(3);
                        edgeConnectionType = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
                        // For each line, every force type is paired with every extremum type, and
                        // each pair adds two rows: resultant first, then line distribution.
                        foreach (ForceType forceType in (ForceType[])Enum.GetValues(typeof(ForceType)))
                        {
                            foreach (ExtremumType MaxOrMin in (ExtremumType[])Enum.GetValues(typeof(ExtremumType)))
                            {
                                table.Rows.Add(Row(elementResult, true, loadCombinationType, MaxOrMin, forceType));
                                table.Rows.Add(Row(elementResult, false, loadCombinationType, MaxOrMin, forceType));
                            }
                        }
                    }
                }
            }
            return table;
        }

        private string GetLoadCombinationName(Guid loadCombinationGuid)
        {
            // Gives null when the repository returns no combination for the guid.
            return unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid)?.Name;
        }

        /// <summary>
        /// Builds one row in the column order of GetTable from the shared fields plus the chosen
        /// value. The value is rounded to three decimals, the load combination column names the
        /// combination that produced that extreme (looked up from the value's guid), and the last
        /// entry is the length computed from the rounded start and end points.
        /// </summary>
        private object[] Row(IDimensionElementResultValueSelector elementResult, bool isResultant, LoadCombinationType loadCombinationType, ExtremumType extremumType, ForceType forceType)
        {
            var maxOrMin = GetValue(elementResult, isResultant, extremumType, forceType);
            return new object[]
            {
                shell.Element.Guid,
                shell.Element.Name,
                lineIndex,
                edgeConnectionType.Name,
                extremumStringConverter.GetExtremumTypeString(extremumType),
                GetForceTypeString(forceType, isResultant),
                GetForceDirection(forceType),
                maxOrMin.Value.Round(3),
                GetUnit(forceType,isResultant),
                loadCombinationStringConverter.GetLoadCombinationTypeName(loadCombinationType),
                GetLoadCombinationName(maxOrMin.Guid),
                start.X,
                start.Y,
                start.Z,
                end.X,
                end.Y,
                end.Z,
                new Point3D(start, end).GetLength()
            };
        }

        /// <summary>
        /// Takes the current line's result for the given force type, then the min/max of either the
        /// resultant or the line distribution values.
        /// </summary>
        private GuidValue GetValue(IDimensionElementResultValueSelector elementResult, bool isResultant, ExtremumType extremumType, ForceType forceType)
        {
            IDimensionLineResultValueSelector line = elementResult.GetResults(forceType).First(x => x.GetLineIndex() == lineIndex);
            IMinMax<GuidValue> minmax = isResultant ? line.MinMaxResultant() : line.MinMaxLineDistributionValue();
            switch (extremumType)
            {
                case ExtremumType.MaximumAbsolute:
                    return minmax.GetAbsoluteMaximum();
                case ExtremumType.Maximum:
                    // A maximum below zero is written as 0 but keeps the guid of its combination:
                    // a maximum of -4.2 becomes 0 and still shows that combination's name. Minimum
                    // and absolute maximum are returned unchanged.
                    if (minmax.GetMaximum().Value < 0) return new GuidValue { Guid = minmax.GetMaximum().Guid, Value = 0 };
                    return minmax.GetMaximum();
                case ExtremumType.Minimum:
                    return minmax.GetMinimum();
                default:
                    throw new ArgumentOutOfRangeException(nameof(extremumType), extremumType, null);
            }
        }

        /// <summary>
        /// Maps force and moment components alike to their axis letter; any other value throws.
        /// </summary>
        private static string GetForceDirection(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                case ForceType.MomentX:
                    return "X";
                case ForceType.ForceY:
                case ForceType.MomentY:
                    return "Y";
                case ForceType.ForceZ:
                case ForceType.MomentZ:
                    return "Z";
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        private string GetForceTypeString(ForceType forceType, bool isResultant)
        {
            string forceTypeString;
            switch (forceType)
            {
                case ForceType.ForceX:
                case ForceType.ForceY:
                case ForceType.ForceZ:
                    forceTypeString = mechanicsLanguage.Force;
                    break;
                case ForceType.MomentX:
                case ForceType.MomentY:
                case ForceType.MomentZ:
                    forceTypeString = mechanicsLanguage.Moment;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
            // Prefixes the force or moment word with the resultant or line distribution term,
            // matching the isResultant flag used for the value in the same row.
            return isResultant ? $"{mechanicsLanguage.Resultant.UppercaseFirst()} {forceTypeString}" : $"{mechanicsLanguage.LineDistribution.UppercaseFirst()} {forceTypeString}";
        }

        private static string GetUnit(ForceType forceType, bool isResultant)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                case ForceType.ForceY:
                case ForceType.ForceZ:
                    // Resultant values are totals in kN or kNm, while line distribution values are
                    // per metre, hence the /m.
                    return isResultant ? $"kN" : $"kN/m";
                case ForceType.MomentX:
                case ForceType.MomentY:
                case ForceType.MomentZ:
                    return isResultant ? $"kNm" : $"kNm/m";
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }
    }
}
