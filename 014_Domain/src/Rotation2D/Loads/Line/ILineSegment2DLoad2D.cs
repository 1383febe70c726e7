/*
 * A 2D line-segment load that exposes three read-only properties: its location, its load segment
 * and an identifying Guid.
 */
using System;
using Common;
using Common.Interfaces.Geometry;

namespace Domain.Rotation2D.Loads.Line
{
    public interface ILineSegment2DLoad2D : ILineSegment2DExtension, ILine2DExtensions, IDirection<Common.Geometry.Point2D>
    {
        Location2D Location { get; }

        LoadSegment2D LoadSegment { get; }

        Guid Guid { get; }
    }
}
