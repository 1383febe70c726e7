/*
 * Pairs a geometry and a 2D direction with the slab mark they sit in, and gives each instance its
 * own Guid at construction.
 */
using Common.Geometry;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using System;

namespace Domain.Models.Dimension.Mark.Bars.ConcealedBar
{
    public class ConcealedBar
    {
        private readonly Guid guid;
        private readonly ISlabMark parentShell;
        public readonly IGeometry Geometry;
        public readonly Point2D Direction;

        public ConcealedBar(ISlabMark parentShell, IGeometry geometry, Point2D direction)
        {
            this.parentShell = parentShell;
            Geometry = geometry;
            Direction = direction;
            // A new random Guid per construction, so two bars with equal inputs still differ.
            guid = Guid.NewGuid();
        }
    }
}
