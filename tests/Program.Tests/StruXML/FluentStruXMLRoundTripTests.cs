/*
 * BuildModel assembles a complete model through the fluent builders, using fixed GUIDs that tie
 * elements together: the material is referenced by the slab and the bar, the section by the bar,
 * and the load case by the combination and both loads. The round-trip test saves that model, loads
 * the file with Database.Load and checks the elements, values and cross references one by one. A
 * second test loads a well-formed XML file in another namespace and expects an
 * InvalidOperationException.
 */
using System;
using System.IO;
using System.Linq;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace Program.Tests.StruXML
{
    /// <summary>
    /// The export writes results through IFluentStruXML and Database.Save; the import reads them back with
    /// Database.Load. A model built here must come back with the same elements and values.
    /// </summary>
    public class FluentStruXMLRoundTripTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own GUID-named folder, and xUnit builds a new instance for every
        /// test, so no two tests share files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "struxml-" + Guid.NewGuid());

        public FluentStruXMLRoundTripTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Created once per run; the builder stores them and the assertions compare against their
        /// string form, since the loaded Database holds GUIDs as strings.
        /// </summary>
        private static readonly Guid DocumentGuid = Guid.NewGuid();
        private static readonly Guid MaterialGuid = Guid.NewGuid();
        private static readonly Guid SectionGuid = Guid.NewGuid();
        private static readonly Guid SlabGuid = Guid.NewGuid();
        private static readonly Guid LoadCaseGuid = Guid.NewGuid();
        private static readonly Guid EdgeConnectionGuid = Guid.NewGuid();

        private static IFluentStruXML BuildModel()
        {
            // Country DK and the source software name are read back directly from the loaded
            // database's root.
            IFluentStruXML fluent = new FluentStruXML()
                .NewStruXML().SetGuid(DocumentGuid).SetSourceSoftware("PREFAB").SetCountry(Eurocodetype.DK);

            // Origo Z of 3 and X dimension of 10 are the values checked after loading.
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Storey 1")
                .SetXDimension(10).SetYDimension(8).SetOrigo(0, 0, 3).SetDirection(1, 0).Build();

            fluent.AddAxis().SetGuid(Guid.NewGuid()).SetId(1).SetIdIsLetter(true).SetPrefix("A")
                .SetStartPoint(0, 0).SetEndPoint(0, 8).Build();

            // MaterialGuid is set here and reused by the slab and the bar, so the file must keep
            // the same identifier for those references to hold.
            fluent.AddMaterial().SetName("C30/37").SetGuid(MaterialGuid)
                .Concrete()
                .SetMassDensity(2500).SetFck(30).SetFctk(2).SetFctm(2.9).SetEcm(33000)
                .PartialCoefficientCompressionConcrete(1.5).PartialServiceAccidentCoefficientCompressionConcrete(1.2)
                .SetGammaCE(1.2).SetGammaS0(1.15).SetGammaS1(1).SetAlphaCc(1).SetAlphaCt(1)
                .SetEpsc3(1.75).SetEpscu3(3.5).SetCoefficientOfLinearThermalExpansion(1e-5)
                .SetDefault()
                .Build();

            // A 0.2 by 0.2 square contour of four lines that closes back at the origin.
            fluent.AddSection().SetGuid(SectionGuid).SetName("R200")
                .MaterialType(Fd_mat_type.Item_1).SectionType(Sectiontype.Rect)
                .SectionNameCode("R").SectionNameType("Rect").SectionNameSize("200x200")
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(0.2, 0).BuildEdge()
                .AddLine().StartPoint(0.2, 0).EndPoint(0.2, 0.2).BuildEdge()
                .AddLine().StartPoint(0.2, 0.2).EndPoint(0, 0.2).BuildEdge()
                .AddLine().StartPoint(0, 0.2).EndPoint(0, 0).BuildEdge()
                .BuildContour()
                .BuildGeometry()
                .Build();

            // The contour is given in plane coordinates and the placement lifts it to Z 3, which
            // is why the first edge's end point comes back as X 4, Z 3. Only the first edge is
            // finished with BuildEdgeConnection, joined at its start only; the other three use
            // BuildEdge and load without a connection.
            fluent.AddShell().SetName("S1").SetGuid(SlabGuid)
                .Plate().SetMaterialGuid(MaterialGuid).SetThickness(0.2)
                .SetPlacement(0, 0, 3).SetLocalX(1, 0, 0).SetLocalY(0, 1, 0)
                .OuterGeometry()
                .AddLine().StartPoint(0, 0).EndPoint(4, 0)
                    .EdgeConnectionGuid(EdgeConnectionGuid).IsStartPointJoined(true).BuildEdgeConnection()
                .AddLine().StartPoint(4, 0).EndPoint(4, 3).BuildEdge()
                .AddLine().StartPoint(4, 3).EndPoint(0, 3).BuildEdge()
                .AddLine().StartPoint(0, 3).EndPoint(0, 0).BuildEdge()
                .BuildContour()
                .BuildGeometry()
                .BuildSlab();

            // A truss from Z 0 to Z 3; the loaded bar part's curve end point is checked for Z 3.
            fluent.AddBar().SetName("B1").SetGuid(Guid.NewGuid())
                .Truss().StartLocation(0, 0, 0).EndLocation(0, 0, 3).SetLocalY(0, 1, 0)
                .SetMaterialGuid(MaterialGuid).SetSectionGuid(SectionGuid)
                .Build();

            // LoadCaseType.DeadLoad is read back as Loadcasetype_type.deadLoad.
            fluent.AddLoadCase().SetGuid(LoadCaseGuid).SetName("Dead load")
                .SetLoadCaseType(LoadCaseType.DeadLoad).DurationClass(Loadcasedurationtype.Permanent).Build();

            // One load case at gamma 1.35, checked by its GUID and factor on the loaded
            // combination.
            fluent.AddLoadCombination().SetGuid(Guid.NewGuid()).SetName("ULS")
                .Type(Loadcombtype.ULS_STR).AddLoadCase(LoadCaseGuid).GammaFactor(1.35).Build();

            // A downward 12.5 point load; no load type is set here, yet the loaded load reports
            // Force.
            fluent.AddLoad().PointLoad().SetGuid(Guid.NewGuid()).LoadCase(LoadCaseGuid)
                .Location(1, 2, 3).Direction(0, 0, -1).SetValue(12.5).Build();

            // A line load from 4 to 6 along the slab's first edge, read back as the two values in
            // that order.
            fluent.AddLoad().LineLoad().SetGuid(Guid.NewGuid()).LoadCase(LoadCaseGuid)
                .StartLocation(0, 0, 3).StartValue(4).EndLocation(4, 0, 3).EndValue(6).Direction(0, 0, -1).Build();

            // Only the Z motion rigidities are given; the negative one is checked after loading.
            fluent.AddSupport().Support().PointSupport().SetGuid(Guid.NewGuid()).SetName("PS1")
                .Location(0, 0, 0).XDirection(1, 0, 0).YDirection(0, 1, 0)
                .CustomRigidity().MotionZNegative(1e7).MotionZPositive(1e7).Build();

            return fluent;
        }

        [Fact]
        public void ModelBuiltFluentlyComesBackFromTheSavedFile()
        {
            var path = Path.Combine(folder, "model.struxml");
            // Save writes the file that Database.Load then reads, the same path export and import
            // take.
            BuildModel().Save(path);

            var database = Database.Load(path);

            Assert.Equal(DocumentGuid.ToString(), database.Guid);
            Assert.Equal("PREFAB", database.Source_software);
            Assert.Equal(Eurocodetype.DK, database.Country);

            var storey = Assert.Single(database.Entities.Storeys);
            Assert.Equal("Storey 1", storey.Name);
            Assert.Equal(3, storey.Origo.Z);
            Assert.Equal(10, storey.Dimension_x);

            var axis = Assert.Single(database.Entities.Axes);
            Assert.Equal("A", axis.Prefix);
            Assert.Equal(8, axis.End_point.Y);

            var material = Assert.Single(database.Materials.Material);
            Assert.Equal(MaterialGuid.ToString(), material.Guid);
            Assert.Equal("C30/37", material.Name);

            var slab = Assert.Single(database.Entities.Slab);
            // The slab has a single part with a single contour, and its edges keep the order they
            // were built in.
            var edges = slab.Slab_part.Single().Contour.Single().Edge;
            Assert.Equal(4, edges.Count);
            Assert.Equal(Edgetype.LINE, edges[0].Type);
            Assert.Equal(4, edges[0].Point[1].X);
            Assert.Equal(3, edges[0].Point[1].Z);
            // The edge connection's GUID is stored under its predefined rigidity.
            Assert.Equal(EdgeConnectionGuid.ToString(), edges[0].Edge_connection.Predefined_rigidity.Guid);
            Assert.True(edges[0].Edge_connection.Joined_start_point);
            Assert.False(edges[0].Edge_connection.Joined_end_point);
            Assert.Null(edges[1].Edge_connection);

            var bar = Assert.Single(database.Entities.Bar);
            Assert.Equal(Beamtype.Truss, bar.Type);
            Assert.Equal(SectionGuid.ToString(), bar.Bar_part.Single().Complex_section);
            Assert.Equal(3, bar.Bar_part.Single().Curve.Point[1].Z);

            var loads = database.Entities.Loads;
            var loadCase = Assert.Single(loads.Load_case);
            Assert.Equal(Loadcasetype_type.deadLoad, loadCase.Type);
            var combination = Assert.Single(loads.Load_combination);
            Assert.Equal(Loadcombtype.ULS_STR, combination.Type);
            Assert.Equal(1.35, combination.Load_case.Single().Gamma);
            Assert.Equal(LoadCaseGuid.ToString(), combination.Load_case.Single().Guid);

            var pointLoad = Assert.Single(loads.Point_load);
            Assert.Equal(Force_load_type.Force, pointLoad.Load_type);
            Assert.Equal(12.5, pointLoad.Load.Val);
            Assert.Equal(-1, pointLoad.Direction.Z);
            Assert.Equal(LoadCaseGuid.ToString(), pointLoad.Load_case);

            var lineLoad = Assert.Single(loads.Line_load);
            Assert.Equal(new[] { 4.0, 6.0 }, lineLoad.Load.Select(x => x.Val));

            var support = Assert.Single(database.Entities.Supports.Point_support);
            Assert.Equal("PS1", support.Name);
            Assert.Equal(1e7, support.Group.Rigidity.Motions.Z_neg);
        }

        [Fact]
        public void LoadingAFileThatIsNotStruXMLThrows()
        {
            var path = Path.Combine(folder, "other.struxml");
            // Well-formed XML, but its root element and namespace are not StruXML's.
            File.WriteAllText(path, "<project xmlns=\"urn:other\"><name>x</name></project>");

            Assert.Throws<InvalidOperationException>(() => Database.Load(path));
        }
    }
}
