/*
 * Draws a grid line as a block made of a circle of radius 500 around the block origin, the line's
 * name centred on that origin, and a line that starts at the circle's edge. The geometry is built
 * relative to the origin, and the block reference puts the origin at the segment's first point at
 * z 0. Each builder makes its block name once, from a new Guid, so GetBlock and GetBlockReference
 * refer to the same name, and two instances never share a name. Initialize must run first.
 */
using System;
using Common.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Plane = devDept.Geometry.Plane;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using PribeDex.Eyeshot.ModelBuilderData;


namespace PribeDex.Eyeshot.ViewPort.Blocks
{
    public class GridLineBlockBuilder : IBlockAndReference<ModelGridLine>
    {
        private readonly int radius = 500;
        private readonly string blockName = $"GRID_LINE: {Guid.NewGuid()}";

        private ModelGridLine gridLine;

        public void Initialize(ModelGridLine input)
        {
            gridLine = input;
        }

        public Block GetBlock()
        {
            return new Block(GetBlockName())
            {
                Entities =
                {
                    GetLine(),
                    Circle(),
                    Label()
                }
            };
        }

        public string GetBlockName()
        {
            return blockName;
        }

        public BlockReference GetBlockReference()
        {
            var name = GetBlockName();
            return new BlockReference(gridLine.LineSegment.Point1.X, gridLine.LineSegment.Point1.Y, 0, name, 1, 1, 1, 0);
        }

        private Line GetLine()
        {
            // The line runs along the segment's direction, from radius to segment length. For
            // direction (1,0) and length 6000 it goes from (500,0) to (6000,0), which leaves the
            // inside of the circle empty.
            var direction = gridLine.LineSegment.GetDirection();

            var startPointGeometry = direction.DeepCopy()
                                              .Scale(radius);
            var endPointGeometry = direction.DeepCopy()
                                            .Scale(gridLine.LineSegment.GetLength());

            var segment2D = new Segment2D(new Point2D(startPointGeometry.X, startPointGeometry.Y),
                new Point2D(endPointGeometry.X,
                    endPointGeometry.Y));
            return new Line(segment2D);
        }

        private Text Label()
        {
            return new Text(Plane.XY, new Point3D(0, 0, 0), gridLine.Name, 300)
            {
                Alignment = Text.alignmentType.MiddleCenter,
                Billboard = true
            };
        }

        private Circle Circle()
        {
            return new Circle(Plane.XY, new Point3D(0, 0, 0), radius);
        }
    }
}
