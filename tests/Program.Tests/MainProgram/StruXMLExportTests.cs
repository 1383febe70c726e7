/*
 * Checks the StruXML export and the load preparation that comes before it. Most tests start the
 * program, which returns a working folder, and build a project with the private static Project
 * method of DataTransferObjectConverterTests, called by reflection. The project is imported into
 * the unit of work, and the builder chain SetPath, Add..., BuildStruXMLResults writes a file that
 * Database.Load reads back. The later tests call the join and adjustment services directly with
 * hand-made loads. xUnit runs tests of one collection one after another, which matters because
 * every test here resolves from the shared IoC container.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Geometry;
using Common.InversionOfControl.Base;
using DataStructureDimension.Enums;
using Domain.Converter;
using Domain.DataTransferObject;
using Domain.DataTransferObject.ElementDefinition;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.LoadCombination;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using Domain.DataTransferObject.Mark.Covers;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PribeDex.Interop.StruXml.Data;
using WelveTia.ExtensionMethods.Load;
using Program.Tests.Domain;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// The project's load cases and combinations are written as StruXML by the program's
    /// builder; each combination gets its reaction load case with gamma 1.
    /// </summary>
    [Collection("IoC")]
    public class StruXMLExportTests
    {
        [Fact]
        public void LoadCasesAndCombinationsAreWrittenWithTheReactionCase()
        {
            var folder = Start.TheProgram.Start();
            // Project is private and static, so the flags must name NonPublic and Static, and
            // Invoke takes a null target and no arguments; if the method is renamed, GetMethod
            // returns null and the ! lets it fail here with a NullReferenceException.
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            var uls = Guid.NewGuid();
            project.LoadCombinations.Add(new LoadCombinationDto { Guid = uls, Name = "ULS", LoadCombinationType = LoadCombinationType.Ultimate });
            // The coefficient 1.35 is the first gamma expected below; the reaction case
            // contributes the second gamma, 1.
            project.LoadCombinationLoadCases.Add(new LoadCombinationLoadCaseDto { Guid = Guid.NewGuid(), LoadCombination = uls, LoadCase = project.LoadCases[0].Guid, Coefficient = 1.35 });
            var unitOfWork = IoC.Get<IUnitOfWork>();
            // Importing fills the repositories that the builder chain below reads from.
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "export.struxml");

            // SetPath comes first so the build knows where to write; only the parts added to the
            // chain appear in the file.
            IoC.Get<IStruXMLBuilder>().SetPath(path).AddLoadCases(unitOfWork.LoadCaseRepository.GetAll())
                .AddLoadCombinations(unitOfWork.LoadCombinationRepository.GetAll()).BuildStruXMLResults();

            var loads = Database.Load(path).Entities.Loads;
            Assert.Equal(Loadcasetype_type.deadLoad, loads.Load_case.Single(x => x.Name == "Dead load").Type);
            // Assert.Single both checks that exactly one combination was written and returns it.
            var combination = Assert.Single(loads.Load_combination);
            Assert.Equal(Loadcombtype.ULS_STR, combination.Type);
            Assert.Equal(new[] { 1.35, 1 }, combination.Load_case.Select(x => x.Gamma));
            // The count includes the reaction case the builder adds for the combination, so it
            // changes if Project gains load cases.
            Assert.Equal(2, loads.Load_case.Count);
        }

        /// <summary>A combination with no load cases yet, e.g. one just made, is written with its reaction case alone.</summary>
        [Fact]
        public void ACombinationWithoutLoadCasesIsWrittenWithTheReactionCase()
        {
            var folder = Start.TheProgram.Start();
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            // No LoadCombinationLoadCaseDto refers to this combination, so its list of cases is
            // empty.
            project.LoadCombinations.Add(new LoadCombinationDto { Guid = Guid.NewGuid(), Name = "New", LoadCombinationType = LoadCombinationType.Ultimate });
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "new-combination.struxml");

            // Load cases are not added to the chain; the combination alone must still produce its
            // reaction case.
            IoC.Get<IStruXMLBuilder>().SetPath(path).AddLoadCombinations(unitOfWork.LoadCombinationRepository.GetAll()).BuildStruXMLResults();

            // An empty combination yields exactly one gamma, the reaction case's 1.0.
            Assert.Equal(new[] { 1.0 }, Database.Load(path).Entities.Loads.Load_combination.Single().Load_case.Select(x => x.Gamma));
        }

        /// <summary>Concrete is written with its own ultimate strain, not its yield strain, as the import reads it back.</summary>
        [Fact]
        public void ConcreteIsWrittenWithItsUltimateStrain()
        {
            var folder = Start.TheProgram.Start();
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            // The yield and ultimate strains get different values (2 and 3.5), so the assertions
            // can tell which one went into Epsc2 and which into Epscu2.
            project.Concrete.Single().YieldStrain2 = 2;
            project.Concrete.Single().UltimateStrain2 = 3.5;
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "materials.struxml");

            // Only materials are added, so the file holds the single concrete material.
            IoC.Get<IStruXMLBuilder>().SetPath(path).AddMaterials(unitOfWork.MaterialRepository.GetAll()).BuildStruXMLResults();

            var concrete = Database.Load(path).Materials.Material.Single().Concrete;
            Assert.Equal(2, concrete.Epsc2);
            Assert.Equal(3.5, concrete.Epscu2);
        }

        /// <summary>
        /// The wall reactions are joined along a line (JoinGlobal) before they are written: a long
        /// load keeps its value in every piece, also past a shorter load that ends inside it.
        /// </summary>
        [Fact]
        public void JoinedLoadsKeepALongLoadPastAShortOneEndingInsideIt()
        {
            var loadCase = Guid.NewGuid();
            // A uniform force along the x axis at y = 0, in the shared load case, so every load
            // built here can be joined with the others.
            LineLoad3D Load(double from, double to, double value) => new LineLoad3D
            {
                Guid = Guid.NewGuid(), LoadCaseGuid = loadCase, LoadType = LoadType.Force, Direction = new Point3D(0, 0, 1),
                Start = new Point3D(from, 0, 0), End = new Point3D(to, 0, 0), StartValue = value, EndValue = value
            };

            // The loads are 0–10 at 5, 1–3 at 2 and 5–10 at 1, joined with a tolerance of 1e-3.
            // The piece that starts at x = 5 should hold the long load plus the last one, 5 + 1 =
            // 6. The short load ends at 3 and must not cut the long load off after that point.
            var joined = new List<ILineLoad3D> { Load(0, 10, 5), Load(1, 3, 2), Load(5, 10, 1) }.JoinGlobal(1e-3);

            // Single fails if the join leaves no piece, or more than one piece, starting at x = 5.
            var last = joined.Single(x => Math.Abs(x.Start.X - 5) < 1e-6);
            Assert.Equal(6, last.StartValue, 6);
            Assert.Equal(6, last.EndValue, 6);
        }

        /// <summary>
        /// Two loads that point the same way, their directions differing only in the last
        /// decimals, are added when they are joined, not netted as opposite loads.
        /// </summary>
        [Fact]
        public void JoinedLoadsWithNearlyEqualDirectionsAreAdded()
        {
            Start.TheProgram.Start();
            var element = Guid.NewGuid();
            // Both point loads sit on the same element at the same spot, so only their directions
            // and values differ.
            PointLoad Point(Point3D direction, double value) => new PointLoad
            {
                Guid = Guid.NewGuid(), AssignedToElementGuid = element, LoadType = LoadType.Force, Direction = direction,
                Placement = new Point3D(1, 0, 0), Value = value
            };
            // Both line loads share an element and span the same stretch, 0 to 4 on x.
            LineLoad3D Line(Point3D direction, double value) => new LineLoad3D
            {
                Guid = Guid.NewGuid(), AssignedToElementGuid = element, LoadType = LoadType.Force, Direction = direction,
                Start = new Point3D(0, 0, 0), End = new Point3D(4, 0, 0), StartValue = value, EndValue = value
            };

            // The second direction differs from straight down by 0.001 in x; it still counts as
            // the same direction, so 5 and 3 must add up rather than cancel.
            var points = IoC.Get<WelveTia.Services.Loads.Join.JoinPointLoads>()
                .Join(new IPointLoad[] { Point(new Point3D(0, 0, -1), 5), Point(new Point3D(0.001, 0, -1), 3) });
            // The line loads differ by 0.002 in x, twice the offset used for the point loads.
            var lines = IoC.Get<WelveTia.Services.Loads.Join.JoinLineLoads>()
                .Join(new ILineLoad3D[] { Line(new Point3D(0, 0, -1), 5), Line(new Point3D(0.002, 0, -1), 3) });

            // One result with the value 5 + 3 = 8 shows that the loads were merged and added.
            Assert.Equal(8, Assert.Single(points).Value, 6);
            Assert.Equal(8, Assert.Single(lines).StartValue, 6);
        }

        /// <summary>
        /// A line load whose element is not among the elements passed is kept as it is when the
        /// loads are fitted to their elements, as point loads are.
        /// </summary>
        [Fact]
        public void ALineLoadOfAnElementNotWrittenIsKeptUnchanged()
        {
            Start.TheProgram.Start();
            // Binds the test dialogs without a save path, since nothing here saves.
            Start.TestDialogs.Bind(null);
            // A new Guid matches no element, so the load's element is certainly not among those
            // passed.
            var load = new LineLoad3D
            {
                Guid = Guid.NewGuid(), AssignedToElementGuid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = new Point3D(0, 0, -1),
                Start = new Point3D(0, 0, 0), End = new Point3D(4, 0, 0), StartValue = 5, EndValue = 5
            };

            // The element list is empty, so no element can claim the load.
            var adjusted = IoC.Get<global::Domain.Converter.StruXML.Loads.ILineLoadAdjustmentService>().AdjustLineLoadsToAssignedStructure(
                new[] { load }, new List<global::Domain.Services.Element.IElementDefinition<global::Domain.Models.Dimension.Mark.Covers.ICoverMark>>());

            // Assert.Same requires the very same instance to be returned, not a copy.
            Assert.Same(load, Assert.Single(adjusted));
        }

        /// <summary>
        /// A surface load with no part on its element, as the loads are fitted to their elements,
        /// is kept as it is rather than failing the export, as line and point loads are.
        /// </summary>
        [Fact]
        public void ASurfaceLoadWithNoPartOnItsElementIsKeptUnchanged()
        {
            Start.TheProgram.Start();
            Start.TestDialogs.Bind(null);
            EdgeDto Edge(double x1, double y1, double x2, double y2) =>
                new EdgeDto { EdgeType = EdgeType.Line, Points = new List<Point2D> { new Point2D(x1, y1), new Point2D(x2, y2) } };
            // Starts from the one-shell project shared with the Excel export tests.
            var project = ExcelExportTests.ProjectWithAShell();
            // A cover thicker than 1 mm elsewhere in the model, so surface loads are fitted.
            var cover = new CoverMarkDto
            {
                Guid = Guid.NewGuid(), Type = ElementType.Cover, Name = "C1", Thickness = 0.2, PhysicalAlignment = new List<Point2D> { new Point2D(0, 0) },
                SpanDirection = new Point2D(1, 0),
                Geometry = new GeometryDto { OuterGeometry = new ContourDto { Edges = new List<EdgeDto> { Edge(0, 0, 1, 0), Edge(1, 0, 1, 1), Edge(1, 1, 0, 1), Edge(0, 1, 0, 0) } }, Holes = new List<ContourDto>() }
            };
            // The cover needs an element that places it, or its mark would not be part of the
            // model.
            project.CoverMarks.Add(cover);
            // The cover element is placed at (30, 30, 0).
            project.Elements.Add(new ElementDto { Guid = Guid.NewGuid(), Name = "C1", Storey = project.Storeys.Single().Guid, MarkGuid = cover.Guid, Placement = new Point3D(30, 30, 0), Quaternion = new Quaternion(1, 0, 0, 0) });
            IoC.Get<IUnitOfWork>().ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            // The wall list is expected to hold one slab element, since Single is called on it
            // below.
            var wall = IoC.Get<global::Domain.Services.Element.IElementJoinedMarkService>().GetSlabElements().ToList();
            // A unit square with corners at (0, 0) and (1, 1), in the load's local plane.
            var geometry = new Geometry { OuterGeometry = new Contour(new List<IEdge>
            {
                new Edge { Points = new List<Point2D> { new Point2D(0, 0), new Point2D(1, 0) }, EdgeType = EdgeType.Line },
                new Edge { Points = new List<Point2D> { new Point2D(1, 0), new Point2D(1, 1) }, EdgeType = EdgeType.Line },
                new Edge { Points = new List<Point2D> { new Point2D(1, 1), new Point2D(0, 1) }, EdgeType = EdgeType.Line },
                new Edge { Points = new List<Point2D> { new Point2D(0, 1), new Point2D(0, 0) }, EdgeType = EdgeType.Line }
            }) };
            // The load is tied to the wall but placed at (20, 20, 0), where the test expects none
            // of its square to lie on the wall; its intensity plane runs through z = 3 with a
            // normal along z.
            var load = new SurfaceLoad3D
            {
                Guid = Guid.NewGuid(), AssignedToElementGuid = wall.Single().Element.Guid, LoadType = LoadType.Force, Direction = new Point3D(0, 0, -1),
                Geometry = geometry, Quaternion = new Quaternion(1, 0, 0, 0), Placement = new Point3D(20, 20, 0),
                LocalLoadIntensityPlane = Plane.NewPlane().PointOnPlane(new Point3D(0, 0, 3)).NormalVector(new Point3D(0, 0, 1))
            };

            // The service turns surface loads into line loads on the given elements; here it
            // receives only the one wall.
            var lineLoads = IoC.Get<global::Domain.Converter.StruXML.Loads.ISurfaceLoadAdjustmentService>().AdjustSurfaceLoadsToAssignedStructure(
                new[] { load }, wall);

            // No part of the load lies on the wall, so no line loads come out and no exception is
            // thrown.
            Assert.Empty(lineLoads);
            // The load's geometry must be left as the same object, not clipped or replaced.
            Assert.Same(geometry, load.Geometry);
        }
    }
}
