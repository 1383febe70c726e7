/*
 * Describes the anchorage of a truss bar whose ends connect to elements identified by start and
 * end Guids, and answers design questions per load combination. Geometry members give the 3D
 * segment, end directions, shell intersection points and connection tests. Force members express
 * the bar's action as normal forces and shear line loads at each end and per receiving element.
 * Material members give partial coefficients, yield strengths and friction, and self-weight is
 * exposed both as point loads and as line loads.
 */
using System;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Bar.Anchorage
{
    public interface IAnchorage : ICloneable<IAnchorage>, IBox3DExtension
    {
        IElementDefinition<IBarMark> Truss { get; set; }

        Guid StartConnectedElementGuid { get; set; }

        Guid EndConnectedElementGuid { get; set; }

        /// <summary>
        /// Returns a Point2D because the intersection is expressed in the shell's local coordinate
        /// system rather than in global 3D.
        /// </summary>
        Point2D FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(IElementDefinition<ICoverMark> shell);

        /// <summary>
        /// The flag selects the end: true for the start point, false for the end point.
        /// </summary>
        Point3D Direction(bool startPoint);

        LineSegment3D GetLineSegment3D();

        Forces3D GetForceToElementAroundOrigo(Guid elementGuid, Guid loadCombinationGuid);

        bool IsConnectedToShell(Guid elementGuid);

        bool IsConnectedToPoint(Point3D point);

        /// <summary>
        /// Takes a set of element Guids and tests the connections at both ends against that set.
        /// </summary>
        bool IsConnectedInBothEnds(IEnumerable<Guid> elementGuid);

        double GetDesignCompressionForce(Guid loadCombinationGuid);

        double GetDesignTensionForce(Guid loadCombinationGuid);

        double GetDesignShearForce(Guid loadCombinationGuid);

        double GetFrictionCoefficient();
        
        Point3D GetNormalForceStart(Guid loadCombinationGuid);

        Point3D GetNormalForceEnd(Guid loadCombinationGuid);

        Point3D GetNormalForceTransferToElement(Guid elementGuid, Guid loadCombinationGuid);

        Point3D GetShellIntersectionPoint();

        ILineLoad3D GetShearStart(Guid loadCombinationGuid);

        ILineLoad3D GetShearEnd(Guid loadCombinationGuid);

        bool AnyForce(Guid loadCombinationGuid);

        ILineLoad3D GetShearTransferToElement(Guid elementGuid, Guid loadCombinationGuid);

        IEnumerable<IPointLoad> GetWeightToConnectedElements();

        /// <summary>
        /// Needs the wall, a self-weight partial factor and a load combination, whereas DeadLoads
        /// below takes no arguments.
        /// </summary>
        ILineLoad3D DeadLoad(IElementDefinition<ICoverMark> wall, double selfWeightPartialFactor, Guid loadCombinationGuid);

        IEnumerable<ILineLoad3D> DeadLoads();

        double GetPartialCoefficient(Guid loadCombinationGuid);

        double GetCharacteristicYieldStrength();

        /// <summary>
        /// Takes a load combination, unlike GetCharacteristicYieldStrength, so the returned value
        /// can differ from one combination to another.
        /// </summary>
        double GetYieldStrength(Guid loadCombinationGuid);

        bool IsTwoWay();

        bool IsAnchorageValidPlasticOptimization();
    }
}
