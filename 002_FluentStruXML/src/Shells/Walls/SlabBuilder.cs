/*
 * Fills in the single slab part that ShellBuilder created for a wall or plate. The chain sets the
 * material and thickness, then the frame and outline through the SurfaceBuilder base, and
 * BuildGeometry copies that geometry into the part. Optional alignment and orthotropy setters
 * follow, and BuildSlab returns the root builder. Every setter writes straight into the shared
 * Slab_part_type, which is already registered in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Walls
{
    public class SlabBuilder : SurfaceBuilder<ISlabBuilder>, ISlab
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Slab_part_type slabPartType;

        public SlabBuilder(IFluentStruXML fluentStruXML, Slab_part_type slabPartType)
        {
            this.fluentStruXML = fluentStruXML;
            this.slabPartType = slabPartType;
        }

        public IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>> SetMaterialGuid(Guid materialGuid)
        {
            slabPartType.Complex_material = materialGuid.ToString();

            return this;
        }

        public IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>> SetThickness(double thickness)
        {
            // Thickness is stored as a single location value at position zero, and BuildGeometry
            // later moves that position to the placement point. A second call replaces the whole
            // list.
            Slab_part_type slabPart = slabPartType;
            slabPart.Thickness = new List<Location_value>
            {
                new ()
                {
                    X = 0,
                    Y = 0,
                    Z = 0,
                    Val = thickness
                }
            };

            return this;
        }

        public override ISlabBuilder BuildGeometry()
        {
            // Requires SetThickness to have run, because First throws on a null or empty list; the
            // chain's interface order puts SetThickness before this step.
            Location_value location = slabPartType.Thickness.First();
            location.X = Placement.X;
            location.Y = Placement.Y;
            location.Z = Placement.Z;

            // Empty contours are dropped before export. Local_pos is set to the center of gravity
            // rather than the placement point, while the axes are copied from the frame given
            // earlier in the chain.
            RemoveEmptyContours();
            slabPartType.Contour = GetContours();

            Fluent.StruXML.Geometry.Point3D cog = CenterOfGravity();
            slabPartType.Local_pos = new Point_type_3d(cog.X, cog.Y, cog.Z);
            slabPartType.Local_x = new Point_type_3d(LocalX.X, LocalX.Y, LocalX.Z);
            slabPartType.Local_y = new Point_type_3d(LocalY.X, LocalY.Y, LocalY.Z);

            return this;
        }

        /// <summary>
        /// Returns this as an alignment step, after which Top, Center or Bottom sets the vertical
        /// alignment; a later choice overwrites an earlier one.
        /// </summary>
        public IAlignmentBuilder<ISlabBuilder> SetAlignment() => this;

        public ISlabBuilder SetOrthotropyRatio(double ratio)
        {
            slabPartType.Ortho_ratio = ratio;

            return this;
        }

        public ISlabBuilder SetOrthotropyAlpha(double alpha)
        {
            slabPartType.Ortho_alfa = alpha;

            return this;
        }

        public IFluentStruXML BuildSlab()
        {
            return fluentStruXML;
        }

        public ISlabBuilder Top()
        {
            slabPartType.Alignment = Ver_align.Top;
            return this;
        }

        public ISlabBuilder Center()
        {
            slabPartType.Alignment = Ver_align.Center;
            return this;
        }

        public ISlabBuilder Bottom()
        {
            slabPartType.Alignment = Ver_align.Bottom;
            return this;
        }
    }
}
