/*
 * Adds a sequence of 2D points that gives a mark its physical alignment.
 */
using System.Collections.Generic;
using Common.Geometry;

namespace Domain.Models.Dimension.Mark
{
    public interface IPhysicalAlignment : IElementMark, IModel
    {
        IEnumerable<Point2D> PhysicalAlignment { get; set; }
    }
}
