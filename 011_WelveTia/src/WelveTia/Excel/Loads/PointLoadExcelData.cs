/*
 * Holds one point load as a row of worksheet values and adds cell comments to that row. The
 * constructor reads the load, looks up the load case and element names through a unit of work
 * obtained from IoC, and rounds each number to six places. AddToolTips puts Guid comments on the
 * load case and element cells and the resultant vector on the Resultant cell. It finds these cells
 * by offsets from the row and column given at construction, so it must run after the table is
 * inserted there.
 */
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork;
using System;

namespace WelveTia.Excel.Loads
{
    public class PointLoadExcelData
    {
        private readonly IPointLoad pointLoad;
        private readonly int rowIndex;
        private readonly int columnIndex;

        /// <summary>
        /// Taken from the IoC container at construction, so an IUnitOfWork must be registered
        /// before any instance is created.
        /// </summary>
        private readonly IUnitOfWork unitOfWork = IoC.Get<IUnitOfWork>();

        public Guid Guid { get; set; }

        public string LoadCaseName { get; set; }

        public string AssignedToElementName { get; set; }

        public string LoadType { get; set; }

        public double DirectionX { get; set; }

        public double DirectionY { get; set; }

        public double DirectionZ { get; set; }

        public double Resultant { get; set; }

        public double PlacementX { get; set; }

        public double PlacementY { get; set; }

        public double PlacementZ { get; set; }

        /// <summary>
        /// Kept so the comments can show the Guids behind the load case and element names written
        /// into the cells.
        /// </summary>
        private readonly Guid loadCaseGuid;

        private readonly Guid assignedToElementGuid;

        public PointLoadExcelData(IPointLoad pointLoad, int rowIndex, int columnIndex)
        {
            this.pointLoad = pointLoad;
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;

            Guid = pointLoad.Guid;

            loadCaseGuid = pointLoad.LoadCaseGuid;
            LoadCaseName = unitOfWork.LoadCaseRepository.Get(loadCaseGuid).Name;

            assignedToElementGuid = pointLoad.AssignedToElementGuid;
            AssignedToElementName = unitOfWork.ElementRepository.Get(assignedToElementGuid).Name;

            LoadType = pointLoad.LoadType.ToString();

            DirectionX = pointLoad.Direction.X.Round(6);
            DirectionY = pointLoad.Direction.Y.Round(6);
            DirectionZ = pointLoad.Direction.Z.Round(6);

            // Here Resultant is simply the load's scalar Value, whereas a line load computes its
            // resultant.
            Resultant = pointLoad.Value.Round(6);

            PlacementX = pointLoad.Placement.X.Round(6);
            PlacementY = pointLoad.Placement.Y.Round(6);
            PlacementZ = pointLoad.Placement.Z.Round(6);
        }

        public void AddToolTips(IXLWorksheet ws)
        {
            var defaultLanguage = new DefaultLanguage();
            var elementTypesLanguage = new ElementTypesLanguage();
            var mechanicsLanguage = new MechanicsLanguage();
            var geometryLanguage = new GeometryLanguage();

            var loadCaseCell = ws.Cell(rowIndex, columnIndex + 1);
            var loadCaseComment = loadCaseCell.GetComment();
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

            // Offset +7 is Resultant, counting Guid 0, LoadCaseName 1, AssignedToElementName 2,
            // LoadType 3 and DirectionX to DirectionZ 4 to 6; changing the property order moves
            // this comment to another column.
            var resultantCell = ws.Cell(rowIndex, columnIndex + 7);
            var resultantComment = resultantCell.GetComment();
            resultantComment.Style.Size.SetAutomaticSize(true);
            resultantComment.AddText(defaultLanguage.Global.UppercaseFirst() + " " + mechanicsLanguage.Resultant)
                .AddNewLine()
                .AddText(pointLoad.GetResultantVector().GetStringMessage());
        }
    }
}
