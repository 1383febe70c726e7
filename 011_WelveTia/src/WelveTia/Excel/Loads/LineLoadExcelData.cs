/*
 * Holds one line load as a row of worksheet values and adds cell comments to that row. The
 * constructor reads the load, resolves the load case and element names through a unit of work
 * taken from IoC, and rounds each number to six places. The public properties, in declaration
 * order, become the table columns. AddToolTips addresses cells by fixed offsets from the rowIndex
 * and columnIndex given at construction, so it must run after the table has been inserted there.
 */
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;
using System;

namespace WelveTia.Excel.Loads
{
    public class LineLoadExcelData
    {
        private readonly ILineLoad3D lineLoad3D;
        /// <summary>
        /// rowIndex is the sheet row this load occupies and columnIndex is the table's first
        /// column; AddToolTips adds column offsets to the latter.
        /// </summary>
        private readonly int rowIndex;
        private readonly int columnIndex;

        /// <summary>
        /// Resolved from the IoC container when the object is created rather than injected, so an
        /// IUnitOfWork must be registered before any instance is made.
        /// </summary>
        private readonly IUnitOfWork unitOfWork = IoC.Get<IUnitOfWork>();

        public Guid Guid { get; set; }

        public string LoadCaseName { get; set; }

        public string AssignedToElementName { get; set; }

        public string LoadType { get; set; }

        public double DirectionX { get; set; }

        public double DirectionY { get; set; }

        public double DirectionZ { get; set; }

        public double StartValue { get; set; }

        public double EndValue { get; set; }

        public double Resultant { get; set; }

        public double StartX { get; set; }

        public double StartY { get; set; }

        public double StartZ { get; set; }

        public double EndX { get; set; }

        public double EndY { get; set; }

        public double EndZ { get; set; }

        public double Length { get; set; }

        /// <summary>
        /// The Guids are kept beside the names so that AddToolTips can show the raw Guid behind
        /// each name cell.
        /// </summary>
        private readonly Guid loadCaseGuid;

        private readonly Guid assignedToElementGuid;

        public LineLoadExcelData(ILineLoad3D lineLoad3D, int rowIndex, int columnIndex)
        {
            this.lineLoad3D = lineLoad3D;
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;

            Guid = lineLoad3D.Guid;

            loadCaseGuid = lineLoad3D.LoadCaseGuid;
            // The cell shows the readable load case name; the Guid it came from goes into the cell
            // comment instead.
            LoadCaseName = unitOfWork.LoadCaseRepository.Get(loadCaseGuid).Name;

            assignedToElementGuid = lineLoad3D.AssignedToElementGuid;
            AssignedToElementName = unitOfWork.ElementRepository.Get(assignedToElementGuid).Name;

            LoadType = lineLoad3D.LoadType.ToString();

            DirectionX = lineLoad3D.Direction.X.Round(6);
            DirectionY = lineLoad3D.Direction.Y.Round(6);
            DirectionZ = lineLoad3D.Direction.Z.Round(6);

            StartValue = lineLoad3D.StartValue.Round(6);
            EndValue = lineLoad3D.EndValue.Round(6);

            // Resultant and Length are computed by the load object rather than read from stored
            // properties.
            Resultant = lineLoad3D.GetResultantAbsolute().Round(6);

            StartX = lineLoad3D.Start.X.Round(6);
            StartY = lineLoad3D.Start.Y.Round(6);
            StartZ = lineLoad3D.Start.Z.Round(6);

            EndX = lineLoad3D.End.X.Round(6);
            EndY = lineLoad3D.End.Y.Round(6);
            EndZ = lineLoad3D.End.Z.Round(6);

            Length = lineLoad3D.GetLength().Round(6);
        }

        public void AddToolTips(IXLWorksheet ws)
        {
            var defaultLanguage = new DefaultLanguage();
            var elementTypesLanguage = new ElementTypesLanguage();
            var mechanicsLanguage = new MechanicsLanguage();
            var geometryLanguage = new GeometryLanguage();

            // Offset +1 is LoadCaseName, counting Guid 0, LoadCaseName 1, AssignedToElementName 2,
            // LoadType 3, DirectionX to DirectionZ 4 to 6, StartValue 7, EndValue 8, Resultant 9;
            // reordering the properties would attach comments to the wrong columns.
            var loadCaseCell = ws.Cell(rowIndex, columnIndex + 1);
            var loadCaseComment = loadCaseCell.GetComment();
            // Automatic sizing lets the comment box grow to fit the Guid text.
            loadCaseComment.Style.Size.SetAutomaticSize(true);
            loadCaseComment.AddText(mechanicsLanguage.LoadCase.UppercaseFirst() + " guid:")
                .AddNewLine()
                .AddText(loadCaseGuid.ToString());

            var elementCell = ws.Cell(rowIndex, columnIndex + 2);
            var elementComment = elementCell.GetComment();
            elementComment.Style.Size.SetAutomaticSize(true);
            elementComment.AddText(elementTypesLanguage.Element.UppercaseFirst() + " guid:")
                .AddNewLine()
                .AddText(assignedToElementGuid.ToString());

            // Offsets +7 and +8 are StartValue and EndValue; each comment shows the full force
            // vector behind the scalar shown in the cell.
            var startCell = ws.Cell(rowIndex, columnIndex + 7);
            var startComment = startCell.GetComment();
            startComment.Style.Size.SetAutomaticSize(true);
            startComment.AddText(defaultLanguage.Values.UppercaseFirst())
                .AddNewLine()
                .AddText(lineLoad3D.GetStartForceVector().GetStringMessage());

            var endCell = ws.Cell(rowIndex, columnIndex + 8);
            var endComment = endCell.GetComment();
            endComment.Style.Size.SetAutomaticSize(true);
            endComment.AddText(defaultLanguage.Values.UppercaseFirst())
                .AddNewLine()
                .AddText(lineLoad3D.GetEndForceVector().GetStringMessage());

            // Offset +9 is Resultant; its comment gives both the global resultant vector and the
            // point where that resultant acts.
            var resultantCell = ws.Cell(rowIndex, columnIndex + 9);
            var resultantComment = resultantCell.GetComment();
            resultantComment.Style.Size.SetAutomaticSize(true);
            resultantComment.AddText(defaultLanguage.Global.UppercaseFirst() + " " + mechanicsLanguage.Resultant)
                .AddNewLine()
                .AddText(lineLoad3D.GetResultantVector().GetStringMessage())
                .AddNewLine()
                .AddText(defaultLanguage.Global.UppercaseFirst() + " " + mechanicsLanguage.Resultant + " " + geometryLanguage.Location)
                .AddNewLine()
                .AddText(lineLoad3D.GetResultantLocation().GetStringMessage());
        }
    }
}
