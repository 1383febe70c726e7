/*
 * Builds the Eyeshot block and block reference that show one floor: two black labels, one with the
 * storey and floor id and one with the rounded elevation, plus a rectangle region as large as the
 * bounding box. Initialize must run before the other methods, because they all read the stored
 * floor. The block is named by the floor id, and GetBlockReference refers to it through that same
 * name. The reference puts the block's origin at the box's minimum corner at the floor's
 * elevation, so the region, drawn from (0,0), covers the box.
 */
using System.Drawing;
using JetBrains.Annotations;

using PribeDex.Eyeshot.ModelBuilderData;
using Domain.Language.EyeshotPage;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using Plane = devDept.Geometry.Plane;
using Point3D = devDept.Geometry.Point3D;
using Region = devDept.Eyeshot.Entities.Region;

namespace PribeDex.Eyeshot.ViewPort.Blocks
{
    [UsedImplicitly]
    public class FloorBlockBuilder : IBlockAndReference<Floor>
    {
        private readonly BoundingBox2D box;
        private Floor floor;

        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly EyeshotPageLanguage eyeshotPageLanguage = new EyeshotPageLanguage();

        public FloorBlockBuilder(BoundingBox2D box)
        {
            this.box = box;
        }

        public void Initialize(Floor input)
        {
            floor = input;
        }

        public Block GetBlock()
        {
            var block = new Block(floor.FloorId);

            // A box of zero size (checked with IsZero(6)) gets an empty block with no labels and
            // no region.
            if (box.Size.IsZero(6))
            {
                return block;
            }

            // The labels sit below the block origin, the storey at y -300 and the elevation at y
            // -650, so the elevation label is drawn under the storey label.
            var floorNumberText = new Text(Plane.XY, new Point3D(0, -300, 0),
                $"{architectureLanguage.Storey.UppercaseFirst()} {floor.FloorId}", 280, Text.alignmentType.BaselineLeft)
            {
                Color = Color.Black,
                ColorMethod = colorMethodType.byEntity,
                Selectable = false
            };

            var floorHeightText = new Text(Plane.XY, new Point3D(0, -650, 0), $"{eyeshotPageLanguage.Elevation} {floor.FloorElevation.RoundToDecisive(1)}",
                280, Text.alignmentType.BaselineLeft)
            {
                Color = Color.Black,
                ColorMethod = colorMethodType.byEntity,
                Selectable = false
            };

            block.Entities.Add(floorNumberText);
            block.Entities.Add(floorHeightText);

            var region = Region.CreateRectangle(0, 0, box.Size.X, box.Size.Y);
            // With byParent the region takes the colour of the block reference, while the labels
            // keep their own black.
            region.ColorMethod = colorMethodType.byParent;
            region.Selectable = false;
            block.Entities.Add(region);

            return block;
        }

        public string GetBlockName()
        {
            return floor.FloorId;
        }

        public BlockReference GetBlockReference()
        {
            // Alpha 20 makes the reference colour almost transparent black, which is the colour
            // the region takes.
            return new BlockReference(new Point3D(box.MinimumPoint.X, box.MinimumPoint.Y, floor.FloorElevation),
                GetBlockName())
            {
                Color = Color.FromArgb(20, 0,0, 0),
                ColorMethod = colorMethodType.byEntity
            };
        }
    }
}
