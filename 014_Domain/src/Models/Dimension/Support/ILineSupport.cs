/*
 * Models a line support as an IModel segment from Start to End, with a Quaternion rotation and an
 * edge-type Guid, and adds 3D line, box and direction extensions. It yields local X, Y and Z
 * directions and a direction for a given ForceType. It also projects its points to 2D for a given
 * rotation and converts results into line loads.
 */
using System;
using Common;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads.LineLoad;
using System.Collections.Generic;

namespace Domain.Models.Dimension.Support
{
    public interface ILineSupport : IModel, ILineSegment3DExtension, ILine3DExtensions,
        IDirection<Point3D>, IBox3DExtension, ICloneable<ILineSupport>, IObjectRotation<ILineSupport>
    {
        string Name { get; set; }

        Point3D Start { get; set; }

        Point3D End { get; set; }

        Quaternion Rotation { get; set; }

        Guid EdgeType { get; set; }

        Point3D ForceDirection(ForceType forceType);

        List<Point2D> TransformPointsTo2D(Quaternion quaternion);

        Point3D GetXDirection();

        Point3D GetYDirection();

        Point3D GetZDirection();

        IEnumerable<ILineLoad3D> GetResultAsLineLoads(IDimensionResult lineSupportResult);

        /// <summary>
        /// This overload works from a force distribution and an explicit LoadType instead of a
        /// whole dimension result.
        /// </summary>
        IEnumerable<ILineLoad3D> GetResultAsLineLoads(IForceDistribution forces, LoadType loadType);
    }
}
