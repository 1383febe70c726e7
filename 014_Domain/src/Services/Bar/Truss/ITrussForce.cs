/*
 * Looks up truss forces by truss Guid. It gives the force for one load combination, and absolute
 * maxima overall, in compression or in tension; each maximum can also be narrowed to one load
 * combination.
 */
using System;

namespace Domain.Services.Bar.Truss
{
    public interface ITrussForce
    {
        double GetForce(Guid trussGuid, Guid loadCombinationGuid);

        double GetAbsoluteMaximum(Guid trussGuid);

        double GetAbsoluteMaximum(Guid trussGuid, Guid loadCombinationGuid);

        double GetAbsoluteMaximumCompressionForce(Guid trussGuid);

        double GetAbsoluteMaximumCompressionForce(Guid trussGuid, Guid loadCombinationGuid);

        double GetAbsoluteMaximumTensionForce(Guid trussGuid);

        double GetAbsoluteMaximumTensionForce(Guid trussGuid, Guid loadCombinationGuid);
    }
}
