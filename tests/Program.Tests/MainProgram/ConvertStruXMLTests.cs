/*
 * Builds small .struxml models in code with the fluent writer, saves them, and sometimes reopens
 * the file with Database.Load/Save to add what the writer does not produce (a second section
 * entry, a beam type, arc edges). It then loads the file into IDatabaseStruXML, runs
 * IConvertStruXML.Convert and imports the output into the shared IUnitOfWork before reading the
 * repositories. Each test starts the program for a working folder and binds the Flex licence
 * system before anything reads the project information. The tests use the shared IoC container,
 * and the "IoC" collection keeps xUnit from running them in parallel with other tests of that
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.Converter;
using Domain.File.IO;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using PREFAB;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace Program.Tests.MainProgram
{
    /// <summary>
    /// End to end: a .struxml model goes through the bound ConvertStruXML into the unit of work.
    /// </summary>
    [Collection("IoC")]
    public class ConvertStruXMLTests
    {
        /// <summary>
        /// Two sections that differ only by guid must merge into one Section that keeps the first
        /// guid, while both guids survive as section-material rows pointing at it.
        /// </summary>
        [Fact]
        public void StoreysAndSectionsComeIntoTheUnitOfWorkAndTwinSectionsMerge()
        {
            // The returned folder is where the test writes its .struxml.
            var folder = Start.TheProgram.Start();
            // The program binds the licence system at start; the project information asks it which
            // analysis program folder to look in.
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            // The storey guid is checked against the imported storey; first and twin are the two
            // sections that should merge.
            Guid storey = Guid.NewGuid(), first = Guid.NewGuid(), twin = Guid.NewGuid();
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddStorey().SetGuid(storey).SetName("Level 1").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 3.0).SetDirection(1, 0).Build();
            // Both iterations write the same name, material, type and (empty) contour, so the guid
            // is the only difference between the two sections.
            foreach (var guid in new[] { first, twin })
            {
                fluent.AddSection().SetGuid(guid).SetName("R 100x200").MaterialType(Fd_mat_type.CARBON).SectionType(Sectiontype.Rect)
                    .SectionNameCode("Concrete").SectionNameType("R").SectionNameSize("100x200")
                    .OuterGeometry().BuildContour().BuildGeometry().Build();
            }
            var path = Path.Combine(folder, "convert.struxml");
            // The file must be on disk before Initialize, which reads it by path.
            fluent.Save(path);

            // Initialize reports success as a bool; asserting it stops the test here instead of
            // failing later on an empty conversion.
            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            var unitOfWork = IoC.Get<IUnitOfWork>();
            // Convert reads what Initialize loaded, so this call must come after Initialize;
            // ImportData then fills the repositories read below.
            unitOfWork.ImportData(IoC.Get<IConvertStruXML>().Convert());

            // Single fails if the import created no storey or more than one.
            var level = unitOfWork.StoreyRepository.GetAll().Single();
            Assert.Equal(storey, level.Guid);
            // The storey's origo z (3.0) becomes its Height.
            Assert.Equal(3.0, level.Height);
            // Only one section remains, and it carries the guid of the first section in file
            // order.
            Assert.Equal(first, unitOfWork.SectionRepository.GetAll().Single().Guid);
            var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAll().ToList();
            // Assert.Equal on sequences also checks order: one row per original section, first
            // then twin.
            Assert.Equal(new[] { first, twin }, sectionMaterials.Select(x => x.CombinedSectionMaterialGuid));
            Assert.All(sectionMaterials, x => Assert.Equal(first, x.SectionGuid));
        }

        /// <summary>
        /// A model with a 200x300 concrete section and a 4 m by 3 m wall W1 in the XZ plane, on a
        /// storey at 3 m.
        /// </summary>
        private static IFluentStruXML NewModelWithAWall(Guid material, Guid section)
        {
            // Each test that calls this gets a new model guid, so saved files never share one.
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 1").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 3).SetDirection(1, 0).Build();
            // Reuses the concrete definition from ImportTests so both test classes import the same
            // material.
            ImportTests.AddConcrete(fluent, material);
            // The four edges close a 0.2 by 0.3 rectangle: each starts where the previous one
            // ends.
            fluent.AddSection().SetGuid(section).SetName("R 0.3").MaterialType(Fd_mat_type.Item_1).SectionType(Sectiontype.Rect)
                .SectionNameCode("Concrete").SectionNameType("R").SectionNameSize("200x300")
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(0.2, 0).BuildEdge()
                .AddLine().StartPoint(0.2, 0).EndPoint(0.2, 0.3).BuildEdge()
                .AddLine().StartPoint(0.2, 0.3).EndPoint(0, 0.3).BuildEdge()
                .AddLine().StartPoint(0, 0.3).EndPoint(0, 0).BuildEdge()
                .BuildContour().BuildGeometry().Build();
            // With local X along global x and local Y along global z from placement (0,0,0), the 4
            // by 3 contour spans x 0..4 and z 0..3 in the plane y = 0.
            fluent.AddShell().SetName("W1").SetGuid(Guid.NewGuid()).Wall().SetMaterialGuid(material).SetThickness(0.2)
                .SetPlacement(0, 0, 0).SetLocalX(1, 0, 0).SetLocalY(0, 0, 1)
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(4, 0).BuildEdge()
                .AddLine().StartPoint(4, 0).EndPoint(4, 3).BuildEdge()
                .AddLine().StartPoint(4, 3).EndPoint(0, 3).BuildEdge()
                .AddLine().StartPoint(0, 3).EndPoint(0, 0).BuildEdge()
                .BuildContour().BuildGeometry().BuildSlab();
            // The caller adds its own bars, loads and extra shells before saving.
            return fluent;
        }

        /// <summary>
        /// A line load along a beam that lies where the plane of a wall meets the plane of a slab
        /// (both elsewhere on those planes) is given to the beam as the import assigns the loads.
        /// </summary>
        [Fact]
        public void ALineLoadAlongABeamWhereTwoPlanesMeetGoesToTheBeam()
        {
            // Same start-up order as the other tests: program, then licence system, then dialogs.
            var folder = Start.TheProgram.Start();
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            Start.TestDialogs.Bind(null);
            Guid material = Guid.NewGuid(), section = Guid.NewGuid(), dead = Guid.NewGuid();
            IFluentStruXML fluent = NewModelWithAWall(material, section);
            // Local axes along x and y from (0,2,3) put S1 over x 0..4, y 2..6 at z 3, so its
            // plane z = 3 meets the wall's plane y = 0 on the line y = 0, z = 3.
            fluent.AddShell().SetName("S1").SetGuid(Guid.NewGuid()).Plate().SetMaterialGuid(material).SetThickness(0.2)
                .SetPlacement(0, 2, 3).SetLocalX(1, 0, 0).SetLocalY(0, 1, 0)
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(4, 0).BuildEdge()
                .AddLine().StartPoint(4, 0).EndPoint(4, 4).BuildEdge()
                .AddLine().StartPoint(4, 4).EndPoint(0, 4).BuildEdge()
                .AddLine().StartPoint(0, 4).EndPoint(0, 0).BuildEdge()
                .BuildContour().BuildGeometry().BuildSlab();
            // B1 runs from x 6 to x 10 on that intersection line, beyond both shells' x range
            // 0..4, so it touches neither shell.
            fluent.AddBar().SetName("B1").SetGuid(Guid.NewGuid())
                .Truss().StartLocation(6, 0, 3).EndLocation(10, 0, 3).SetLocalY(0, 1, 0)
                .SetMaterialGuid(material).SetSectionGuid(section).Build();
            // The load case guid is what the line load below refers to.
            fluent.AddLoadCase().SetGuid(dead).SetName("Dead load").SetLoadCaseType(LoadCaseType.DeadLoad).DurationClass(Loadcasedurationtype.Permanent).Build();
            // The load's end points equal the beam's, with 5 on both ends pointing down, so it
            // lies exactly along B1.
            fluent.AddLoad().LineLoad().SetGuid(Guid.NewGuid()).LoadCase(dead)
                .StartLocation(6, 0, 3).StartValue(5).EndLocation(10, 0, 3).EndValue(5).Direction(0, 0, -1).Build();
            var path = Path.Combine(folder, "beam-load.struxml");
            fluent.Save(path);
            // A beam of one section along its length, start and end, as the analysis program writes it.
            var database = Database.Load(path);
            // The writer builds B1 as a truss; the file is changed to a beam here.
            database.Entities.Bar.Single().Type = Beamtype.Beam;
            // Adding a Pos 1 entry with an End element gives the section both a start and an end
            // entry.
            database.Sections.Complex_section.Single(x => x.Guid == section.ToString()).Section
                .Add(new Complex_section_typeSection { Guid = section.ToString(), Pos = 1, End = new Empty_type() });
            // The change must be saved before Initialize reads the path.
            database.Save(path);

            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IConvertStruXML>().Convert());
            // Elements without a storey get one before the line loads are assigned; the test keeps
            // this order.
            IoC.Get<IElementService>().SetStoreyForElementsWithNone();
            IoC.Get<IAssignLoads>().LineLoads();

            var beamMark = unitOfWork.BarRepository.GetAll().Single();
            // The element belonging to the bar is the one whose MarkGuid equals the bar mark's
            // guid.
            var beamElement = unitOfWork.ElementRepository.GetAll().Single(x => x.MarkGuid == beamMark.Guid);
            var load = Assert.Single(unitOfWork.LineLoadRepository.GetAll());
            // The load must be on the beam, not on the wall or the slab whose planes the line also
            // lies in.
            Assert.Equal(beamElement.Guid, load.AssignedToElementGuid);
        }

        /// <summary>
        /// The self-weight a truss standing on a wall gives the wall at its end acts downward, as
        /// the element's own self-weight does.
        /// </summary>
        [Fact]
        public void ATrussSelfWeightOnAWallPointsDown()
        {
            // Same start-up sequence as the other tests in this class.
            var folder = Start.TheProgram.Start();
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            Start.TestDialogs.Bind(null);
            Guid material = Guid.NewGuid(), section = Guid.NewGuid(), dead = Guid.NewGuid(), uls = Guid.NewGuid();
            IFluentStruXML fluent = NewModelWithAWall(material, section);
            // The truss starts at (2,0,1.5), on the wall's plane y = 0 inside its 4 by 3 extent,
            // and runs 3 m along y away from it.
            fluent.AddBar().SetName("B1").SetGuid(Guid.NewGuid())
                .Truss().StartLocation(2, 0, 1.5).EndLocation(2, 3, 1.5).SetLocalY(1, 0, 0)
                .SetMaterialGuid(material).SetSectionGuid(section)
                .CompressionPlasticLimit().SameForAllCalculation(100).TensionPlasticLimit().SameForAllCalculation(100).Build();
            fluent.AddLoadCase().SetGuid(dead).SetName("Dead load").SetLoadCaseType(LoadCaseType.DeadLoad).DurationClass(Loadcasedurationtype.Permanent).Build();
            // One ULS combination with the dead load at 1.35, the only combination the load
            // calculation is given below.
            fluent.AddLoadCombination().SetGuid(uls).SetName("ULS").Type(Loadcombtype.ULS_STR).AddLoadCase(dead).GammaFactor(1.35).Build();
            var path = Path.Combine(folder, "truss-on-wall.struxml");
            fluent.Save(path);
            // A bar of one section along its length, start and end, as the analysis program writes it.
            var database = Database.Load(path);
            // Only the section gets the second entry here; the bar stays a truss.
            database.Sections.Complex_section.Single(x => x.Guid == section.ToString()).Section
                .Add(new Complex_section_typeSection { Guid = section.ToString(), Pos = 1, End = new Empty_type() });
            database.Save(path);

            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IConvertStruXML>().Convert());
            var marks = IoC.Get<IElementJoinedMarkService>();
            // Single fails unless the wall is the only shell element.
            var wall = marks.GetShellElements().Single();

            // The wall's plane, the wall, every truss element and the one combination go in; the
            // result is the point loads the trusses' self-weight puts on that wall.
            var loads = IoC.Get<WelveTia.Converters.FEMDesignResults.LoadBalances.LoadEquilibrium>().SelfWeightTrussesPointLoads(
                wall.Element.GetPlane(), wall.Element, marks.GetTrussElements().ToList(), unitOfWork.LoadCombinationRepository.GetAll().Single()).ToList();

            // Exactly one truss meets the wall, so exactly one point load is expected.
            var load = Assert.Single(loads);
            // The value is a positive magnitude; the direction carries the sign.
            Assert.True(load.Value > 0);
            // A negative Z of the resultant vector means the load points down.
            Assert.True(load.GetResultantVector().Z < 0);
        }

        /// <summary>
        /// Curved bars, which the import takes only as lines, bring in no mark rather than one
        /// with no edge or stiffness; a straight fictitious bar beside them comes in whole.
        /// </summary>
        [Fact]
        public void CurvedBarsBringInNoEmptyMarks()
        {
            // Same start-up sequence as the other tests.
            var folder = Start.TheProgram.Start();
            CompositionRoot.BindLicenseSystem(LicenseSystemType.Flex);
            Start.TestDialogs.Bind(null);
            Guid straight = Guid.NewGuid(), curved = Guid.NewGuid();
            IFluentStruXML fluent = new FluentStruXML().NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("FEM-Design 23.00").SetCountry(Eurocodetype.DK);
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 1").SetXDimension(10).SetYDimension(10).SetOrigo(0, 0, 3).SetDirection(1, 0).Build();
            // Both fictitious bars are written straight from (0,0,3) to (4,0,3); only the one with
            // the guid in curved is bent below.
            foreach (var guid in new[] { straight, curved })
            {
                // The normal stiffness 1e6 is checked on the surviving mark.
                fluent.AddBar().SetName("F1").SetGuid(guid).FictitiousBar().Bar().StartLocation(0, 0, 3).EndLocation(4, 0, 3)
                    .Normal(0, 0, 1).SetLocalY(0, 1, 0).SetNormalStiffness(1e6)
                    .SetEndConditions().StartRelease().Return().EndRelease().Return().Return().BuildBar();
            }
            // B1 has the same ends and is made an arc below, so it also must not come in.
            fluent.AddBar().SetName("B1").SetGuid(Guid.NewGuid()).Truss().StartLocation(0, 0, 3).EndLocation(4, 0, 3).SetLocalY(0, 1, 0)
                .SetMaterialGuid(Guid.NewGuid()).SetSectionGuid(Guid.NewGuid()).Build();
            var path = Path.Combine(folder, "fictitious.struxml");
            fluent.Save(path);
            // The second fictitious bar and the bar become arcs through three points.
            var database = Database.Load(path);
            // One edge is the curved fictitious bar's, the other the single bar part's curve; both
            // get the same treatment in the loop.
            foreach (var edge in new[] { database.Entities.Advancedfem.Virtual_bar.Single(x => x.Guid == curved.ToString()).Edge,
                                         database.Entities.Bar.Single().Bar_part.Single().Curve })
            {
                // An arc edge needs its type, a normal and an x axis besides its points.
                edge.Type = Edgetype.ARC;
                edge.Normal = new Point_type_3d(0, 0, 1);
                edge.X_axis = new Point_type_3d(1, 0, 0);
                // Inserting (2,1,3) between the two end points makes an arc through (0,0,3),
                // (2,1,3) and (4,0,3), in the plane z = 3 that the normal (0,0,1) describes.
                edge.Point.Insert(1, new Point_type_3d(2, 1, 3));
            }
            database.Save(path);

            Assert.True(IoC.Get<IDatabaseStruXML>().Initialize(path));
            var unitOfWork = IoC.Get<IUnitOfWork>();
            unitOfWork.ImportData(IoC.Get<IConvertStruXML>().Convert());

            // Only the straight fictitious bar produces a mark.
            var mark = Assert.Single(unitOfWork.FictitiousBarRepository.GetAll());
            Assert.Equal(straight, mark.Guid);
            // The surviving mark keeps the stiffness written for it, not a default.
            Assert.Equal(1e6, mark.NormalStiffness);
            // The curved B1 leaves no bar mark at all.
            Assert.Empty(unitOfWork.BarRepository.GetAll());
        }
    }
}
