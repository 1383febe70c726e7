/*
 * Builds small model data sets by hand and runs ModelBuilder.GenerateModelParallel on them,
 * checking the blocks, block references, tags and colours it returns. Data gives one slab and one
 * wall of C30, one floor at elevation 3000 and one grid line. The tests then change that data to
 * cover a fictitious shell with an unknown material, marks repeated after FixNames, and a cancel
 * callback that returns true. Each test starts the program before building.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using PribeDex.Eyeshot.ModelBuilderData;
using PribeDex.Eyeshot.ViewPort;
using Program.Tests.Start;
using Xunit;

namespace Program.Tests.Eyeshot
{
    /// <summary>
    /// The 3D view's model builder turns the loaded model data into viewport blocks and
    /// references (the view itself is Windows Forms and does not load here).
    /// </summary>
    public class ModelBuilderTests
    {
        /// <summary>
        /// Makes a 6 by 3 rectangular outline of depth 200, placed by an ElementTransformation with
        /// the given origin and two direction vectors.
        /// </summary>
        private static ShellGeometry Shell(string mark, ElementType type, string material, Point3D position)
        {
            var corners = new[] { new Point2D(0, 0), new Point2D(6, 0), new Point2D(6, 3), new Point2D(0, 3) };
            var edges = corners.Select((corner, i) => (IEdge) new Edge
            {
                // The modulo closes the outline: corner 3 links back to corner 0.
                Points = new List<Point2D> { corner, corners[(i + 1) % 4] },
                EdgeType = EdgeType.Line
            });
            return new ShellGeometry
            {
                ElementMark = mark,
                ElementType = type,
                MaterialName = material,
                Depth = 200,
                Geometry = new Geometry { OuterGeometry = new Contour(edges) },
                ElementTransformation = new ElementTransformation(Guid.NewGuid(), mark, "Storey 1", position,
                    new Point3D(1, 0, 0), new Point3D(0, 0, 1))
            };
        }

        private static ModelBuilderData Data()
        {
            var data = new ModelBuilderData();
            // The first test expects grey 154,154,154 at alpha 255 on every block reference.
            data.Materials["C30"] = new MaterialViewPort { Name = "C30", R = 154, G = 154, B = 154 };
            data.Slabs.Add(Shell("P1", ElementType.Plate, "C30", new Point3D(0, 0, 3000)));
            data.Walls.Add(Shell("W1", ElementType.Wall, "C30", new Point3D(0, 0, 0)));
            data.Floors.Add(new Floor { FloorId = "1", FloorElevation = 3000 });
            // The grid line starts at x -1000, which sets the plan-extent corner the storey block
            // is checked against.
            data.GridLines.Add(new ModelGridLine
            {
                Name = "A",
                LineSegment = LineSegment2D.NewLineSegment().Point1(-1000, 0).Point2(8000, 0)
            });
            return data;
        }

        [Fact]
        public void The_model_data_becomes_blocks_references_and_tags()
        {
            TheProgram.Start();

            // The third argument is the cancel check; returning false lets the build run to the
            // end.
            var result = new ModelBuilder(null, Data(), () => false, null).GenerateModelParallel();

            Assert.Equal(new[] { "P1", "W1" }, result.BlockReferences.Select(reference => reference.BlockName));
            // Two shell blocks, one storey block and one grid-line block.
            Assert.Equal(4, result.Blocks.Count);
            Assert.Single(result.FloorsBlockReferences);
            Assert.Single(result.GridLinesBlockReferences);
            // A real shell is labelled on both faces.
            Assert.Equal(4, result.Tags.Count);
            Assert.All(result.BlockReferences, reference => Assert.Equal(System.Drawing.Color.FromArgb(255, 154, 154, 154), reference.Color));
            // The storey sits at the plan extent's corner (the grid line starts at -1000) and at its elevation.
            var storey = result.FloorsBlockReferences[0].BoxMax;
            // The storey box's maximum is at (-1000, 0, 3000): the grid line's start, y 0, and the
            // floor elevation.
            Assert.Equal((-1000d, 0d, 3000d), (storey.X, storey.Y, storey.Z));
        }

        [Fact]
        public void A_fictitious_shell_is_labelled_once_and_an_unknown_material_stands_out()
        {
            TheProgram.Start();
            var data = Data();
            data.Walls.Clear();
            // The fictitious shell's material is not in Materials. It gets one tag, the colour
            // 255, 84, 250 and no material name.
            data.Slabs[0] = Shell("F1", ElementType.FictitiousShell, "Unknown", new Point3D(0, 0, 0));

            var result = new ModelBuilder(null, data, () => false, null).GenerateModelParallel();

            Assert.Single(result.Tags);
            Assert.Equal(System.Drawing.Color.FromArgb(255, 84, 250), result.BlockReferences[0].Color);
            Assert.Null(result.BlockReferences[0].MaterialName);
        }

        [Fact]
        public void Repeated_marks_get_one_block_each()
        {
            TheProgram.Start();
            var data = Data();
            // Renaming the wall to lower-case p1 makes it a repeat of P1 for FixNames. The two
            // become P1.1 and p1.2 in order, and each keeps its own case.
            data.Walls[0].ElementMark = "p1";
            data.FixNames();

            var result = new ModelBuilder(null, data, () => false, null).GenerateModelParallel();

            Assert.Equal(new[] { "P1.1", "p1.2" }, result.BlockReferences.Select(reference => reference.BlockName));
            // The count of distinct names equals the block count, so no two blocks share a name.
            Assert.Equal(result.Blocks.Count, result.Blocks.Select(block => block.Name).Distinct().Count());
        }

        [Fact]
        public void A_cancelled_build_yields_nothing()
        {
            TheProgram.Start();

            // When the cancel check returns true, the build returns null instead of a result.
            Assert.Null(new ModelBuilder(null, Data(), () => true, null).GenerateModelParallel());
        }
    }
}
