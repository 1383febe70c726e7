using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.Converter;
using Domain.DataTransferObject;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Mark.Slabs;
using Domain.Services.Excel;
using Domain.UnitOfWork;
using Program.Tests.Domain;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// The geometry of a project's shell is written to an Excel workbook (ClosedXML) that
    /// reads back with the shell's size.
    /// </summary>
    [Collection("IoC")]
    public class ExcelExportTests
    {
        private static EdgeDto Line(double x1, double y1, double x2, double y2) =>
            new EdgeDto { EdgeType = EdgeType.Line, Points = new List<Point2D> { new Point2D(x1, y1), new Point2D(x2, y2) } };

        /// <summary>The converter tests' project with its element as a 4 x 3 wall shell.</summary>
        internal static DimensionContextDto ProjectWithAShell()
        {
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            var element = project.Elements.Single();
            project.SlabMarks.Add(new SlabMarkDto
            {
                Guid = element.MarkGuid, Type = ElementType.Wall, Name = "W1", Material = project.Materials.Single().Guid, Thickness = 0.2,
                PhysicalAlignment = new List<Point2D>(), SpanDirection = new Point2D(1, 0),
                Geometry = new GeometryDto
                {
                    OuterGeometry = new ContourDto { Edges = new List<EdgeDto> { Line(0, 0, 4, 0), Line(4, 0, 4, 3), Line(4, 3, 0, 3), Line(0, 3, 0, 0) } },
                    Holes = new List<ContourDto>()
                }
            });
            return project;
        }

        [Fact]
        public void ShellGeometryIsWrittenAndReadBack()
        {
            var folder = Start.TheProgram.Start();
            var project = ProjectWithAShell();
            var element = project.Elements.Single();
            IoC.Get<IUnitOfWork>().ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "geometry.xlsx");
            IoC.Get<IDataServiceSettings>().UpdateOpenExcel(false);

            IoC.Get<IExcelBuilder>().SetFilePath(path).BuildExcelGeometry(new[] { element.Guid });

            using var workbook = new XLWorkbook(path);
            var values = workbook.Worksheets.First().CellsUsed().Select(cell => cell.GetString()).ToList();
            Assert.Contains("W1", values);
            Assert.Contains("12", values);
        }
    }
}
