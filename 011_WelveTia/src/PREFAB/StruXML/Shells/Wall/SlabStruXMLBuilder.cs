/*
 * Writes wall and plate elements into StruXML. AddSlabs first gives SlabGeometryBuilder this
 * instance's free-edge guid and exports each wall or plate mark through AddSlab. Afterwards, if
 * the geometry builder reports any free edge, it adds a library edge connection type named "Free
 * edge" under that same guid. AddSlab chooses a wall or plate shell, sets material, thickness,
 * placement and local axes, takes the outline from SlabGeometryBuilder and applies the first
 * physical alignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Fluent.StruXML;
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Walls;
using PREFAB.StruXML.Geometry;

namespace PREFAB.StruXML.Shells.Wall
{
    /// <summary>
    /// Maps wall and plate marks onto the StruXML shell builder chain, using geometry produced by
    /// SlabGeometryBuilder.
    /// </summary>
    public class SlabStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly SlabGeometryBuilder slabGeometryBuilder;
        /// <summary>
        /// Generated once per builder instance, so each instance uses its own free-edge connection
        /// guid.
        /// </summary>
        private readonly Guid freeEdge = Guid.NewGuid();

        public SlabStruXMLBuilder(IFluentStruXML fluentStruXML, SlabGeometryBuilder slabGeometryBuilder)
        {
            this.fluentStruXML = fluentStruXML;
            this.slabGeometryBuilder = slabGeometryBuilder;
        }

        public void AddSlabs(IEnumerable<IElementDefinition<ISlabMark>> slabs)
        {
            // Set before any slab is built, so every geometry build in this call sees this
            // instance's guid.
            slabGeometryBuilder.SetFreeEdgeGuid(freeEdge);

            // Only wall and plate marks are exported here; other element types in the
            // input are ignored.
            foreach (IElementDefinition<ISlabMark> slab in slabs.Where(x => x.Mark.Type is ElementType.Wall or ElementType.Plate))
            {
                AddSlab(slab);
            }

            // Checked only after every slab has been built. The connection type is added at most
            // once per AddSlabs call.
            if (slabGeometryBuilder.AnyFreeEdge)
            {
                fluentStruXML.AddConnectionToLibrary()
                             .AddEdgeConnectionType()
                             .SetGuid(freeEdge)
                             .SetName("Free edge")
                             .Build();
            }
        }

        private void AddSlab(IElementDefinition<ISlabMark> slab)
        {
            Point3D placement = slab.Element.Placement;
            Point3D localX    = slab.Element.Quaternion.GetLeftVector();
            Point3D localY    = slab.Element.Quaternion.GetUpVector();

            IOuterGeometry<ISlabBuilder> slabBuilder = GetMaterialGuidBuilder(slab).SetMaterialGuid(slab.Mark.Material)
                                                                                   .SetThickness(slab.Mark.Thickness)
                                                                                   .SetPlacement(placement.X, placement.Y, placement.Z)
                                                                                   .SetLocalX(localX.X, localX.Y, localX.Z)
                                                                                   .SetLocalY(localY.X, localY.Y, localY.Z);

            // The outline comes from SlabGeometryBuilder rather than straight from the mark,
            // unlike the panel and fictitious shell builders.
            Domain.Models.Dimension.GeometryParts.IGeometry geometry = slabGeometryBuilder.Build(slab);
            ISlabBuilder            builder  = GeometryBuilder.AddGeometry<ISlabBuilder>(slabBuilder, geometry);
            // First() throws InvalidOperationException if the mark has no physical alignment.
            Alignment(builder, slab.Mark.PhysicalAlignment.First());
            builder.BuildSlab();
        }

        /// <summary>
        /// Returns the first stage of the staged builder chain, so the caller must set material,
        /// thickness, placement and both local axes in that order before reaching the geometry.
        /// </summary>
        private IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>> GetMaterialGuidBuilder(IElementDefinition<ISlabMark> slab)
        {
            IShellBuilder shell = fluentStruXML.AddShell()
                                               .SetName(slab.Element.Name)
                                               .SetGuid(slab.Element.Guid);

            // Wall marks become wall shells and every other type passed in becomes a plate.
            return slab.Mark.Type == ElementType.Wall ? shell.Wall() : shell.Plate();
        }

        /// <summary>
        /// Uses the same thresholds as the panel builder. For example, Y = 0 gives Center, Y = -0.2
        /// gives Bottom and Y = 0.2 gives Top.
        /// </summary>
        private static void Alignment(ISlabBuilder slabBuilder, Point2D alignment)
        {
            if (Math.Abs(alignment.Y) < Math.Pow(10, -6))
            {
                slabBuilder.SetAlignment().Center();
            }
            else if (alignment.Y < 0)
            {
                slabBuilder.SetAlignment().Bottom();
            }
            else
            {
                slabBuilder.SetAlignment().Top();
            }
        }
    }
}
