/*
 * Reports an element edge's load, plastic limit and utilization, with checks for whether a plastic
 * limit or a capacity exists.
 */
using System;

namespace Domain.Rotation2D.Reactions.Capacity
{
    public interface IEdgeCapacity
    {
        Guid GetElementGuid();

        double GetLoad();

        double GetPlasticLimit();

        bool HasPlasticLimit();

        bool HasCapacity();

        double Utilization();
    }
}
