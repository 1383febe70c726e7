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
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.LoadCombination;
using Domain.DataTransferObject.LoadCombination.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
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
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            var uls = Guid.NewGuid();
            project.LoadCombinations.Add(new LoadCombinationDto { Guid = uls, Name = "ULS", LoadCombinationType = LoadCombinationType.Ultimate });
            project.LoadCombinationLoadCases.Add(new LoadCombinationLoadCaseDto { Guid = Guid.NewGuid(), LoadCombination = uls, LoadCase = project.LoadCases[0].Guid, Coefficient = 1.35 });
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "export.struxml");

            IoC.Get<IStruXMLBuilder>().SetPath(path).AddLoadCases(unitOfWork.LoadCaseRepository.GetAll())
                .AddLoadCombinations(unitOfWork.LoadCombinationRepository.GetAll()).BuildStruXMLResults();

            var loads = Database.Load(path).Entities.Loads;
            Assert.Equal(Loadcasetype_type.deadLoad, loads.Load_case.Single(x => x.Name == "Dead load").Type);
            var combination = Assert.Single(loads.Load_combination);
            Assert.Equal(Loadcombtype.ULS_STR, combination.Type);
            Assert.Equal(new[] { 1.35, 1 }, combination.Load_case.Select(x => x.Gamma));
            Assert.Equal(2, loads.Load_case.Count);
        }

        /// <summary>A combination with no load cases yet, e.g. one just made, is written with its reaction case alone.</summary>
        [Fact]
        public void ACombinationWithoutLoadCasesIsWrittenWithTheReactionCase()
        {
            var folder = Start.TheProgram.Start();
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            project.LoadCombinations.Add(new LoadCombinationDto { Guid = Guid.NewGuid(), Name = "New", LoadCombinationType = LoadCombinationType.Ultimate });
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "new-combination.struxml");

            IoC.Get<IStruXMLBuilder>().SetPath(path).AddLoadCombinations(unitOfWork.LoadCombinationRepository.GetAll()).BuildStruXMLResults();

            Assert.Equal(new[] { 1.0 }, Database.Load(path).Entities.Loads.Load_combination.Single().Load_case.Select(x => x.Gamma));
        }

        /// <summary>Concrete is written with its own ultimate strain, not its yield strain, as the import reads it back.</summary>
        [Fact]
        public void ConcreteIsWrittenWithItsUltimateStrain()
        {
            var folder = Start.TheProgram.Start();
            var project = (DimensionContextDto)typeof(DataTransferObjectConverterTests)
                .GetMethod("Project", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            project.Concrete.Single().YieldStrain2 = 2;
            project.Concrete.Single().UltimateStrain2 = 3.5;
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IDataTransferObjectConverter>().ConvertDtoToContext(project, false));
            var path = Path.Combine(folder, "materials.struxml");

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
            LineLoad3D Load(double from, double to, double value) => new LineLoad3D
            {
                Guid = Guid.NewGuid(), LoadCaseGuid = loadCase, LoadType = LoadType.Force, Direction = new Point3D(0, 0, 1),
                Start = new Point3D(from, 0, 0), End = new Point3D(to, 0, 0), StartValue = value, EndValue = value
            };

            var joined = new List<ILineLoad3D> { Load(0, 10, 5), Load(1, 3, 2), Load(5, 10, 1) }.JoinGlobal(1e-3);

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
            PointLoad Point(Point3D direction, double value) => new PointLoad
            {
                Guid = Guid.NewGuid(), AssignedToElementGuid = element, LoadType = LoadType.Force, Direction = direction,
                Placement = new Point3D(1, 0, 0), Value = value
            };
            LineLoad3D Line(Point3D direction, double value) => new LineLoad3D
            {
                Guid = Guid.NewGuid(), AssignedToElementGuid = element, LoadType = LoadType.Force, Direction = direction,
                Start = new Point3D(0, 0, 0), End = new Point3D(4, 0, 0), StartValue = value, EndValue = value
            };

            var points = IoC.Get<WelveTia.Services.Loads.Join.JoinPointLoads>()
                .Join(new IPointLoad[] { Point(new Point3D(0, 0, -1), 5), Point(new Point3D(0.001, 0, -1), 3) });
            var lines = IoC.Get<WelveTia.Services.Loads.Join.JoinLineLoads>()
                .Join(new ILineLoad3D[] { Line(new Point3D(0, 0, -1), 5), Line(new Point3D(0.002, 0, -1), 3) });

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
            Start.TestDialogs.Bind(null);
            var load = new LineLoad3D
            {
                Guid = Guid.NewGuid(), AssignedToElementGuid = Guid.NewGuid(), LoadType = LoadType.Force, Direction = new Point3D(0, 0, -1),
                Start = new Point3D(0, 0, 0), End = new Point3D(4, 0, 0), StartValue = 5, EndValue = 5
            };

            var adjusted = IoC.Get<global::Domain.Converter.StruXML.Loads.ILineLoadAdjustmentService>().AdjustLineLoadsToAssignedStructure(
                new[] { load }, new List<global::Domain.Services.Element.IElementDefinition<global::Domain.Models.Dimension.Mark.Covers.ICoverMark>>());

            Assert.Same(load, Assert.Single(adjusted));
        }
    }
}
