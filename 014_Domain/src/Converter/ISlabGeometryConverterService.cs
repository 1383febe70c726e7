using System;
using System.Collections.Generic;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Converter
{
    /// <summary>
    /// Finds covers that intersect slab elements and rebuilds an element when its geometry is
    /// replaced.
    /// </summary>
    public interface ISlabGeometryConverterService
    {
        IEnumerable<IElementDefinition<ICoverMark>> GetIntersectingCovers(Guid elementGuid);

        /// <summary>
        /// Batch form of the single-element lookup, keyed by each element Guid given; the
        /// dictionary shape lets callers look results up by element.
        /// </summary>
        Dictionary<Guid, List<IElementDefinition<ICoverMark>>> GetIntersectingCovers(IEnumerable<Guid> elementGuid);

        /// <summary>
        /// Assigns a new geometry to the element and adjust its placement automatically to fit the tightest bounding box around the geometry.
        /// </summary>
        /// <param name="newGeometry">The new geometry object</param>
        /// <returns>New element with new geometry and assigned other necessary stuffs like placement</returns>
        IElementDefinition<ICoverMark> AssignNewGeometry(IElementDefinition<ICoverMark> element, IGeometry newGeometry, bool moveToOrigo = true);
    }
}
