/*
 * Gives design forces for edge connections, addressed by element Guid and line index and mostly
 * per load combination. It covers compression and shear values, their plastic limits, tension in Y
 * and Z, and totals per element or per material. Plastic limits can be read from an
 * IEdgeConnection directly or by element and line index. Shear has plain, NoDetach and Detach
 * forms, and the Detach form works from dimension results.
 */
using System;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using DataStructureDimension.Enums;

namespace Domain.Services.EdgeConnectionReactions
{
    public interface IDesignEdgeConnectionManager
    {
        bool IsCompressionValuePlasticLimit(Guid elementGuid, int lineIndex, Guid loadCombinationGuid);

        double CompressionElement(Guid elementGuid,Guid loadCombinationGuid);

        double CompressionMaterial(Guid materialGuid, Guid loadCombinationGuid);

        double Compression(Guid elementGuid, int lineIndex, Guid loadCombinationGuid);

        double CompressionPlasticLimit(IEdgeConnection edgeConnection);

        double CompressionPlasticLimit(Guid elementGuid, int lineIndex);

        /// <summary>
        /// The tension queries take no load-combination Guid, unlike compression and shear.
        /// </summary>
        double TensionY(Guid elementGuid, int lineIndex);

        double TensionY(IEdgeConnection edgeConnection);

        double TensionZ(Guid elementGuid, int lineIndex);

        double ShearNoDetach(Guid elementGuid, int lineIndex, Guid loadCombinationGuid);

        double Shear(Guid elementGuid, int lineIndex , Guid loadCombinationGuid);

        double ShearPlasticLimit(IEdgeConnection edgeConnection);
        
        double ShearElement(Guid elementGuid, Guid loadCombinationGuid);

        double ShearMaterial(Guid materialGuid, Guid loadCombinationGuid);

        double ShearDetach(IDimensionResult dimensionResult, IEdgeConnection edgeConnection);

        double ShearDetach(ILineDistribution shearResult, IDimensionResult dimensionResult, IEdgeConnection edgeConnection);

        double ShearPlasticLimit(Guid elementGuid, int lineIndex);
    }
}
