/*
 * Computes design capacities of edge connections for compression, tension and shear, each as the
 * smaller of the connection's plastic limit and, for compression and shear on element edges, a
 * capacity derived from the slab's concrete material and thickness. The connection comes from a
 * line support when the Guid names one, and otherwise from the element's cover-mark edge at the
 * given line index. Stiffness below 1e-6 in the relevant direction turns the capacity into 0. When
 * no connection, limit, mark or concrete material is found, the methods fall back to 10^6. Shear
 * can be capped further by a friction capacity taken from dimension results when the connection's
 * Detach setting is not None.
 */
using System;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;

namespace WelveTia.Services.EdgeConnectionReactions
{
    public class DesignEdgeConnectionManager : IDesignEdgeConnectionManager
    {
        private readonly IUnitOfWork              unitOfWork;
        private readonly IElementService          elementService;
        private readonly IConcreteDesignValues concreteDesignValues;

        public DesignEdgeConnectionManager(IUnitOfWork unitOfWork, IElementService elementService, IConcreteDesignValues concreteDesignValues)
        {
            this.unitOfWork       = unitOfWork;
            this.elementService   = elementService;
            this.concreteDesignValues = concreteDesignValues;
        }

        /// <summary>
        /// Returns true when the governing compression equals the plastic limit within 1e-6,
        /// meaning the limit rather than the slab capacity governs. For example, a limit of 200
        /// with a slab capacity of 350 gives Compression 200 and true, while a slab capacity of 150
        /// gives false.
        /// </summary>
        public bool IsCompressionValuePlasticLimit(Guid elementGuid, int lineIndex, Guid loadCombinationGuid)
        {
            var compressionLimit = GetPlasticLimits(elementGuid, lineIndex)?.CompressionNormalForceLimit();
            if (compressionLimit == null)
                return false;

            return Math.Abs(compressionLimit.Value - Compression(elementGuid, lineIndex, loadCombinationGuid)) < Math.Pow(10, -6);
        }

        /// <summary>
        /// The slab capacity is the material's compression value times the mark's thickness, or
        /// 10^6 when the element has no cover mark.
        /// </summary>
        public double CompressionElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            var mark = elementService.GetCoverMarkFromGuid(elementGuid)?.Cast<Domain.Models.Dimension.Mark.Slabs.ISlabMark>();
            if (mark != null) return CompressionMaterial(mark.Material, loadCombinationGuid) * mark.Thickness;
            return Math.Pow(10, 6);
        }

        public double CompressionMaterial(Guid materialGuid, Guid loadCombinationGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            // Only concrete yields a value, which is read for the given combination and scaled by
            // 1000; any other material type returns 10^6.
            if (material.MaterialType == MaterialType.Concrete) return concreteDesignValues.DesignCompressionZoneValue(material.Guid, loadCombinationGuid) * 1000;
            return Math.Pow(10, 6);
        }

        /// <summary>
        /// Takes the smaller of the plastic limit and the slab capacity, so if either falls back to
        /// 10^6 the other one governs.
        /// </summary>
        public double Compression(Guid elementGuid, int lineIndex, Guid loadCombinationGuid)
        {
            var compressionElement = CompressionElement(elementGuid, loadCombinationGuid);
            return Math.Min(CompressionPlasticLimit(elementGuid, lineIndex), compressionElement);
        }

        public double CompressionPlasticLimit(Guid elementGuid, int lineIndex)
        {
            var       edgeConnection = GetEdgeConnection(elementGuid, lineIndex);
            return CompressionPlasticLimit(edgeConnection);
        }

        public double CompressionPlasticLimit(IEdgeConnection edgeConnection)
        {
            // Zero compressive stiffness means the joint carries no compression, so capacity is 0
            // regardless of plastic limits; a missing edgeConnection falls through to 10^6.
            if (edgeConnection != null && Math.Abs(edgeConnection.Stiffnesses.MovingLocalY.Negative) < Math.Pow(10, -6))
                return 0;
            var compressionLimit = edgeConnection?.PlasticLimits?.CompressionNormalForceLimit();
            if (compressionLimit != null)
                return compressionLimit.Value;
            return Math.Pow(10, 6);
        }

        public double TensionY(Guid elementGuid, int lineIndex)
        {
            var edgeConnection = GetEdgeConnection(elementGuid, lineIndex);
            return TensionY(edgeConnection);
        }

        /// <summary>
        /// Follows the same pattern as CompressionPlasticLimit, but uses the positive Y stiffness
        /// and the Y tension limit; no slab capacity takes part in tension.
        /// </summary>
        public double TensionY(IEdgeConnection edgeConnection)
        {
            if (edgeConnection != null && Math.Abs(edgeConnection.Stiffnesses.MovingLocalY.Positive) < Math.Pow(10, -6))
                return 0;

            var tensionLimit = edgeConnection?.PlasticLimits?.TensionYNormalForceLimit();
            if (tensionLimit != null)
                return tensionLimit.Value;

            return Math.Pow(10, 6);
        }

        /// <summary>
        /// The same pattern written out inline for Z, using the positive Z stiffness and the Z
        /// tension limit.
        /// </summary>
        public double TensionZ(Guid elementGuid, int lineIndex)
        {
            var edgeConnection = GetEdgeConnection(elementGuid, lineIndex);
            if (edgeConnection != null && Math.Abs(edgeConnection.Stiffnesses.MovingLocalZ.Positive) < Math.Pow(10, -6))
                return 0;
            var tensionLimit = edgeConnection?.PlasticLimits?.TensionZNormalForceLimit();
            if (tensionLimit != null)
                return tensionLimit.Value;

            return Math.Pow(10, 6);
        }

        /// <summary>
        /// A line support returns only its connection's plastic shear limit, with no slab shear
        /// term. An element edge returns the smaller of the slab shear capacity and the plastic
        /// limit, and a missing edge returns 10^6.
        /// </summary>
        public double ShearNoDetach(Guid elementGuid, int lineIndex, Guid loadCombinationGuid)
        {
            var lineSupport = unitOfWork.LineSupportRepository.Get(elementGuid);
            if (lineSupport != null)
            {
                var lineSupportEdgeConnection = unitOfWork.EdgeConnectionRepository.Get(lineSupport.EdgeType);
                return ShearPlasticLimit(lineSupportEdgeConnection);
            }
            var markElement = elementService.GetCoverMarkFromGuid(elementGuid);
            var shearElement = ShearElement(elementGuid, loadCombinationGuid);
            var edge = markElement?.GetEdge(lineIndex);
            if (edge == null)
                return Math.Pow(10, 6);
            var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
            return Math.Min(shearElement, ShearPlasticLimit(edgeConnection));
        }

        /// <summary>
        /// Shear is the smaller of the friction-based detach capacity and the no-detach value. When
        /// the cover mark has no edge at this index, only the no-detach value is returned.
        /// </summary>
        public double Shear(Guid elementGuid, int lineIndex, Guid loadCombinationGuid)
        {
            var shearNoDetach     = ShearNoDetach(elementGuid, lineIndex, loadCombinationGuid);
            var edge              = elementService.GetCoverMarkFromGuid(elementGuid)?.GetEdge(lineIndex);
            if (edge == null) return shearNoDetach;
            var edgeConnection    = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
            var dimensionResult   = unitOfWork.DimensionResultRepository.GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
            var detachNoDetach    = ShearDetach(dimensionResult, edgeConnection);
            return Math.Min(detachNoDetach, shearNoDetach);
        }
        
        public double ShearPlasticLimit(IEdgeConnection edgeConnection)
        {
            // If any link in the chain is null, the lifted comparison against null is false, so
            // the zero check is skipped and the plastic limit or the 10^6 fallback applies
            // instead.
            if (edgeConnection?.Stiffnesses?.MovingLocalX?.Minimum() < Math.Pow(10, -6))
                return 0;
            var shear = edgeConnection?.PlasticLimits?.ShearLimit();
            var answer = Math.Pow(10, 6);
            if (shear != null)
                answer = shear.Value;
            return answer;
        }
        
        /// <summary>
        /// The shear counterpart of CompressionElement, built from the concrete UpperShearLimit
        /// scaled by 1000 and multiplied by thickness.
        /// </summary>
        public double ShearElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            var mark = elementService.GetCoverMarkFromGuid(elementGuid)?.Cast<Domain.Models.Dimension.Mark.Slabs.ISlabMark>();
            if (mark != null) return ShearMaterial(mark.Material, loadCombinationGuid) * mark.Thickness;
            return Math.Pow(10, 6);
        }

        public double ShearMaterial(Guid materialGuid, Guid loadCombinationGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(materialGuid);
            if (material.MaterialType == MaterialType.Concrete) return concreteDesignValues.UpperShearLimit(material.Guid, loadCombinationGuid) * 1000;
            return Math.Pow(10, 6);
        }
        
        /// <summary>
        /// Takes the minimum per-line friction capacity over every X force line; with no X lines
        /// the result stays 10^6.
        /// </summary>
        public double ShearDetach(Domain.Models.Dimension.DimensionResult.IDimensionResult dimensionResult, IEdgeConnection edgeConnection)
        {
            var shear = Math.Pow(10, 6);
            if (edgeConnection.Detach == DetachEnum.None) return shear;
            foreach (var line in dimensionResult.ForceDistribution.X)
                shear = Math.Min(shear, ShearDetach(line, dimensionResult, edgeConnection));
            return shear;
        }
        
        public double ShearDetach(Domain.Models.Dimension.DimensionResult.ILineDistribution shearResult, Domain.Models.Dimension.DimensionResult.IDimensionResult dimensionResult, IEdgeConnection edgeConnection)
        {
            var shear = Math.Pow(10, 6);
            if (edgeConnection.Detach == DetachEnum.None) return shear;
            var normalForce = 0.0;
            var frictionCoefficient = edgeConnection.FrictionCoefficient;
            // The normal force for one shear line is the sum of the resultants of all Y lines
            // between that shear line's x1 and x2.
            foreach (var line in dimensionResult.ForceDistribution.Y)
                normalForce += line.GetResultantBetweenPoints(shearResult.x1, shearResult.x2);

            // The normal force times the friction coefficient is divided by the line length. For
            // example, a resultant of -50 with friction 0.5 over a length of 2 gives |-25 / 2| =
            // 12.5.
            shear = Math.Min(shear, Math.Abs(normalForce * frictionCoefficient / shearResult.GetLength()));
            return shear;
        }

        /// <summary>
        /// Reads the plastic shear limit directly, without the zero-stiffness check that the
        /// IEdgeConnection overload applies.
        /// </summary>
        public double ShearPlasticLimit(Guid elementGuid, int lineIndex)
        {
            var shearLimit = GetPlasticLimits(elementGuid, lineIndex)?.ShearLimit();
            if (shearLimit != null)
                return shearLimit.Value;

            return Math.Pow(10, 6);
        }

        /// <summary>
        /// Returns null when no edge connection resolves, and callers then fall back to 10^6 or
        /// false.
        /// </summary>
        private IPlasticLimits GetPlasticLimits(Guid elementGuid, int lineIndex)
        {
            return GetEdgeConnection(elementGuid, lineIndex)?.PlasticLimits;
        }

        /// <summary>
        /// Line supports take priority over element edges; null when neither exists, which callers
        /// above treat as having no limit.
        /// </summary>
        private IEdgeConnection GetEdgeConnection(Guid elementGuid, int lineIndex)
        {
            var lineSupport = unitOfWork.LineSupportRepository.Get(elementGuid);
            if (lineSupport != null)
                return unitOfWork.EdgeConnectionRepository.Get(lineSupport.EdgeType);

            var edge = elementService.GetCoverMarkFromGuid(elementGuid)?.GetEdge(lineIndex);
            if (edge == null) return null;
            return unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
        }
    }
}
