/*
 * A reaction along a 2D line segment, generic over its own type, so joining, selecting the part
 * between two points and adding an edge connection return the concrete reaction type. It carries
 * edge connections and a load-combination Guid, and it offers equality and joinability checks
 * against other reactions.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Rotation2D.Loads.Line;

namespace Domain.Rotation2D.Reactions
{
    public interface IReaction<T> : ILineSegment2DLoad2D
        where T : IReaction<T>
    {
        List<ElementEdgeSelector> EdgeConnections { get; set; }

        Guid LoadCombinationGuid { get; }

        List<ElementEdgeSelector> GetConnections();

        bool HasCapacity();

        bool IsActionEqualReaction();

        bool IsJoinAble(T other);

        bool ReactionsIsEqual(IEnumerable<ElementEdgeSelector> otherReactions);

        Point2D GetOffsetDirection();

        T SelectPartOfReaction(Point2D startPoint, Point2D endPoint);

        T AddReaction(ElementEdgeSelector otherElement);
    }
}
