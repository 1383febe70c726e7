/*
 * Adds a physical alignment, a sequence of 2D points, to the element mark. It starts as an empty
 * sequence, and DeepCopy brings it over point by point.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;

namespace Domain.Models.Dimension.Mark
{
    /// <inheritdoc cref="IPhysicalAlignment"/>
    public class ElementMarkPhysical : ElementMark, IPhysicalAlignment
    {
        /// <summary>
        /// Gets or sets a physical alignment
        /// </summary>
        public IEnumerable<Point2D> PhysicalAlignment { get; set; } = Enumerable.Empty<Point2D>();


        /// <summary>
        /// ToList runs the alignment sequence once, and each point is copied through its own
        /// DeepCopy into a new list.
        /// </summary>
        public override T DeepCopy<T>()
        {
            return (T)(object)new ElementMarkPhysical
            {
                Guid = Guid,
                Name = Name,
                Type = Type,
                PhysicalAlignment = PhysicalAlignment
                                    .ToList()
                                    .ConvertAll(point2D => point2D.DeepCopy()),
            };
        }
    }
}
