/*
 * Declares a load that carries load case, originating cover and assigned element Guids, along with
 * a LoadType, a Point3D direction and a comment. It also brings equilibrium, location, plane, box
 * and min/max interfaces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Interfaces.Math;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.Loads
{
    public interface ILoad : IModel, IEquilibriumVector, I3DLocationChecks, IPlaneChecks, IBox3DExtension, IMinMax<double>
    {
        Guid LoadCaseGuid { get; set; }
        Guid CoverOriginatedGuid { get; set; }
        Guid AssignedToElementGuid { get; set; }
        LoadType LoadType { get; set; }
        Point3D Direction { get; set; }
        string Comment { get; set; }
        /// <summary>
        /// Checks the load against a sequence of load case Guids rather than a single one.
        /// </summary>
        bool IsInAnyLoadCase(IEnumerable<Guid> loadCaseGuids);
    }
}
