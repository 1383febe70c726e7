using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Geometry;
using devDept.Eyeshot;
using Domain.Language.EyeshotPage;
using Domain.UnitOfWork;
using PribeDex.Eyeshot.ModelBuilderData;
using PribeDex.Eyeshot.ViewPort.Blocks;
using Material = devDept.Graphics.Material;

namespace PribeDex.Eyeshot.ViewPort
{
    /// <summary>
    /// Turns the loaded model data into viewport blocks and references: one block per solid of each
    /// shell and beam, one per storey and one per grid line. Elements are built in parallel, each
    /// into its own slot, so the result keeps the order slabs, walls, beams.
    /// </summary>
    public class ModelBuilder
    {
        /// <summary>Shell outlines are in metres; the viewport works in millimetres.</summary>
        private const double ScaleFactor = 1000;

        private readonly IUnitOfWork unitOfWork;
        private readonly ModelBuilderData.ModelBuilderData data;
        private readonly Func<bool> isCancelled;
        private readonly Action<int, string, bool> progress;
        private readonly EyeshotPageLanguage language = new EyeshotPageLanguage();

        /// <param name="progress">Step (30 to 100), text and whether to force the update; may be null.</param>
        public ModelBuilder(IUnitOfWork unitOfWork, ModelBuilderData.ModelBuilderData data, Func<bool> isCancelled,
            Action<int, string, bool> progress)
        {
            this.unitOfWork = unitOfWork;
            this.data = data;
            this.isCancelled = isCancelled ?? (() => false);
            this.progress = progress;
        }

        /// <summary>
        /// Builds the whole model. A cancel request stops it between the stages and yields null.
        /// </summary>
        public ModelBuilderResult GenerateModelParallel()
        {
            var result = new ModelBuilderResult();

            Report(35, $"{language.Creating} {language.Materials}");
            result.Materials.AddRange(data.Materials.Values.Select(material => new Material(material.Name, material.ToColor())));

            if (isCancelled())
            {
                return null;
            }

            Report(40, $"{language.Creating} {language.Element}");
            var referenceBuilder = new PrefabBlockReferenceBuilder(data.Materials);
            var shells = data.Slabs.Concat(data.Walls).ToList();
            var elements = new (IEnumerable<Block> Blocks, IEnumerable<PrefabBlockReference> References)[shells.Count + data.Beams.Count];

            Parallel.For(0, elements.Length, index =>
            {
                var element = new ElementBlockAndReference(unitOfWork, referenceBuilder);
                if (index < shells.Count)
                {
                    element.InitializeShell(shells[index]);
                }
                else
                {
                    element.InitializeBeam(data.Beams[index - shells.Count]);
                }

                // The blocks come first: a beam's references are read from the solids they build.
                var blocks = element.GetBlocks().ToList();
                elements[index] = (blocks, element.GetBlockReferences().ToList());
            });

            foreach (var (blocks, references) in elements)
            {
                result.Blocks.AddRange(blocks);
                result.BlockReferences.AddRange(references);
                result.Tags.AddRange(references.SelectMany(reference => reference.Tags.GetTags()));
            }

            if (isCancelled())
            {
                return null;
            }

            Report(80, $"{language.Creating} {language.Floor}");
            var footprint = Footprint(shells);
            foreach (var floor in data.Floors)
            {
                var floorBuilder = new FloorBlockBuilder(footprint);
                floorBuilder.Initialize(floor);
                result.Blocks.Add(floorBuilder.GetBlock());
                result.FloorsBlockReferences.Add(floorBuilder.GetBlockReference());
            }

            Report(90, $"{language.Creating} {language.Gridlines}");
            foreach (var gridLine in data.GridLines)
            {
                var gridLineBuilder = new GridLineBlockBuilder();
                gridLineBuilder.Initialize(gridLine);
                result.Blocks.Add(gridLineBuilder.GetBlock());
                result.GridLinesBlockReferences.Add(gridLineBuilder.GetBlockReference());
            }

            Report(100, string.Empty, true);
            return result;
        }

        /// <summary>
        /// The plan extent of the model: the shells' outline corners carried into place, the beams'
        /// ends and the grid lines.
        /// </summary>
        private BoundingBox2D Footprint(IEnumerable<ShellGeometry> shells)
        {
            var points = new List<Point2D>();

            foreach (var shell in shells)
            {
                var transformation = shell.ElementTransformation;
                // Shells are drawn with the outline's x along the direction and its y along the
                // normal (see ShellSolids and PrefabBlockReferenceBuilder).
                foreach (var corner in shell.Geometry.GetBoundingBox2D().GetCornerPoints())
                {
                    points.Add(new Point2D(
                        transformation.Position.X + (transformation.Direction.X * corner.X + transformation.Normal.X * corner.Y) * ScaleFactor,
                        transformation.Position.Y + (transformation.Direction.Y * corner.X + transformation.Normal.Y * corner.Y) * ScaleFactor));
                }
            }

            foreach (var beam in data.Beams)
            {
                var transformation = beam.ElementTransformation;
                points.Add(new Point2D(transformation.Position.X, transformation.Position.Y));
                points.Add(new Point2D(transformation.Position.X + transformation.Direction.X * beam.Length,
                    transformation.Position.Y + transformation.Direction.Y * beam.Length));
            }

            foreach (var gridLine in data.GridLines)
            {
                points.Add(gridLine.LineSegment.Point1);
                points.Add(gridLine.LineSegment.Point2);
            }

            return points.Any() ? new BoundingBox2D(points) : new BoundingBox2D(new Point2D(0, 0), new Point2D(0, 0));
        }

        private void Report(int step, string text, bool forceUpdate = false)
        {
            progress?.Invoke(step, text, forceUpdate);
        }
    }
}
