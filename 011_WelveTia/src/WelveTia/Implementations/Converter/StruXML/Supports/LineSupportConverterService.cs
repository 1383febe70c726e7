/*
 * Converts the StruXML line supports in the database into domain ILineSupport objects. Convert
 * first turns every library rigidity into an edge connection and hands it to edgeTypeConverter. It
 * then maps each line support: endpoints and normal go through the geometry converter, an edge
 * connection is built from the Group or Directed rigidity data, and a rotation quaternion is set.
 * Directed data puts stiffness and plastic limits on local X when its direction is parallel to the
 * line, and on local Z otherwise. Each connection is passed to edgeTypeConverter, and the value it
 * returns becomes the support's EdgeType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Supports;
using Domain.File.IO;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter;
using WelveTia.Implementations.Converter.StruXML.EdgeConnection;

namespace WelveTia.Implementations.Converter.StruXML.Supports;

public class LineSupportConverterService : ILineSupportConverterService
{
    /// <summary>
    /// Source of line supports, their rigidity library and the project version that selects the
    /// rotation convention.
    /// </summary>
    private readonly IDatabaseStruXML                    databaseStruXML;
    /// <summary>
    /// Converts rigidity data to edge connections and registers them, returning the value stored as
    /// EdgeType.
    /// </summary>
    private readonly IEdgeTypeConverter                  edgeTypeConverter;
    /// <summary>
    /// Supplies the stiffness and plastic-limit conversion for group rigidity, and the error
    /// message this service reports.
    /// </summary>
    private readonly EdgeConnectionConverterService      edgeConnectionConverterService;
    private readonly StruXMLGeometryConverter            struXMLGeometryConverter;

    public LineSupportConverterService(IDatabaseStruXML databaseStruXML, IEdgeTypeConverter edgeTypeConverter, EdgeConnectionConverterService edgeConnectionConverterService, StruXMLGeometryConverter struXMLGeometryConverter)
    {
        this.databaseStruXML                  = databaseStruXML;
        this.edgeTypeConverter                = edgeTypeConverter;
        this.edgeConnectionConverterService   = edgeConnectionConverterService;
        this.struXMLGeometryConverter         = struXMLGeometryConverter;
    }

    /// <summary>
    /// Passes on the edge connection converter's message; this class keeps no error state of its
    /// own.
    /// </summary>
    public string GetErrorMessage() { return edgeConnectionConverterService.GetErrorMessage(); }

    /// <summary>
    /// Returns an empty list when the database has no line supports, so the library is not
    /// registered in that case.
    /// </summary>
    public IEnumerable<ILineSupport> Convert()
    {
        List<ILineSupport> lineSupports = [];
        if (databaseStruXML.GetLineSupports() == null) return lineSupports;
        // Library entries are registered before any support is converted, so supports that
        // reference them come after in the library.
        foreach (var edgeConnection in AddLibrary()) edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edgeConnection);
        lineSupports.AddRange(databaseStruXML.GetLineSupports().Select(ConvertLineSupport));
        return lineSupports;
    }

    private IEnumerable<IEdgeConnection> AddLibrary()
    {
        List<IEdgeConnection> edgeConnections = [];
        foreach (var libraryRigidity in databaseStruXML.GetLineSupportLibrary())
        {
            var ridigityData   = libraryRigidity.Rigidity;
            var edgeConnection = edgeTypeConverter.ConvertEdgeConnection(ridigityData, libraryRigidity.Name);
            // The library Guid string is kept as the connection's Guid; new Guid throws
            // FormatException if the string is malformed.
            edgeConnection.Guid = new Guid(libraryRigidity.Guid);
            edgeConnections.Add(edgeConnection);
        }
        return edgeConnections;
    }

    private ILineSupport ConvertLineSupport(PribeDex.Interop.StruXml.Data.Line_support_type lineSupport)
    {
        // The first and last edge points are the support's endpoints; any points between them are
        // ignored.
        var point1           = struXMLGeometryConverter.Point3D(lineSupport.Edge.Point.First());
        var point2           = struXMLGeometryConverter.Point3D(lineSupport.Edge.Point.Last());
        var supportLineXZPlane = new LineSupport(point1, point2, struXMLGeometryConverter.Point3D(lineSupport.Edge.Normal))
        {
            Guid         = new Guid(lineSupport.Guid),
            Name         = lineSupport.Name,
            
        };

        IEdgeConnection edgeConnection = null;
        // Group rigidity is resolved in order: inline Rigidity, then a Predefined_rigidity found
        // in the library, then GroupEdgeConnection as the fallback.
        if (lineSupport.Group != null)
        {
            if (lineSupport.Group.Rigidity != null) edgeConnection = edgeTypeConverter.ConvertEdgeConnection(lineSupport.Group.Rigidity, lineSupport.Name);
            else if (lineSupport.Group.Predefined_rigidity != null)
            {
                // This check comes before the First call below, so that call always finds a match.
                bool libraryRigidityExists = databaseStruXML.GetLineSupportLibrary().Select(x => x.Guid).Contains(lineSupport.Group.Predefined_rigidity.Guid);

                if (libraryRigidityExists)
                {
                    var                                    stiffness       = databaseStruXML.GetLineSupportLibrary().First(x => x.Guid == lineSupport.Group.Predefined_rigidity.Guid);
                    edgeConnection = edgeTypeConverter.ConvertEdgeConnection(stiffness);
                }
                else edgeConnection = GroupEdgeConnection(lineSupport.Group);
            }
            else edgeConnection = GroupEdgeConnection(lineSupport.Group);

            supportLineXZPlane.Rotation = SupportQuaternion(lineSupport.Group);
        }

        // When Directed data is present, it replaces any edge connection and rotation already set
        // from Group.
        if (lineSupport.Directed != null)
        {
            var supportDirection = new Point3D(point1, point2).ConvertToUnitVector();
            edgeConnection = SingleSupportEdgeConnection(lineSupport, supportDirection);
            var directionVector = struXMLGeometryConverter.Point3D(lineSupport.Directed.Direction).ConvertToUnitVector();
            // When the Directed vector equals the line direction, a substitute axis is chosen.
            // Example: direction (0,0,1) gives |1−1| = 0 < 0.1, so X (1,0,0) is used; direction
            // (1,0,0) gives |0−1| = 1, so Z (0,0,1) is used.
            if (supportDirection.Equals(directionVector)) directionVector = Math.Abs(Math.Abs(directionVector.Z) - 1) < 0.1 ? new Point3D(1, 0, 0) : new Point3D(0, 0, 1);
            supportLineXZPlane.Rotation = Quaternion.NewQuaternion().LeftVector(supportDirection).ForwardVector(directionVector);
        }
        // edgeConnection stays null if the support has neither Group nor Directed data.
        supportLineXZPlane.EdgeType = edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edgeConnection);
        return supportLineXZPlane;
    }

    private Quaternion SupportQuaternion(PribeDex.Interop.StruXml.Data.Support_rigidity_data_typeGroup supportRigidityDataTypeGroup)
            {
                // Projects with version below 22 build the rotation with DictionY on Local_y and
                // DictionZ on Local_x; later versions use DictionX on Local_x and DictionY on
                // Local_y.
                if (databaseStruXML.GetProjectVersion() < 22)
                {
                    var localY = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_y);
                    var localX = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_x);
                    return Quaternion.NewQuaternion().DictionY(localY).DictionZ(localX);
                }
                var direction = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_x);
                var upVector = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_y);
                return Quaternion.NewQuaternion().DictionX(direction).DictionY(upVector);
            }

    /// <summary>
    /// Builds an edge connection from Directed data only; it gets no explicit Guid, and the
    /// support's name is reused as its Name.
    /// </summary>
    private IEdgeConnection SingleSupportEdgeConnection(PribeDex.Interop.StruXml.Data.Line_support_type lineSupportStruXML, Point3D supportLineDirection)
    {
        var stiffness = lineSupportStruXML.Directed;
        return new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection
        {
            Name         = lineSupportStruXML.Name,
            Stiffnesses = SetStiffness(stiffness, supportLineDirection),
            PlasticLimits    = SetPlasticLimits(stiffness, supportLineDirection)
        };
    }

    /// <summary>
    /// The stiffness lands on local X axes when the Directed direction is parallel to the line
    /// (tolerance argument 6), and on local Z axes otherwise.
    /// </summary>
    private IStiffnesses SetStiffness(PribeDex.Interop.StruXml.Data.Support_rigidity_data_typeDirected stiffnessStruXML, Point3D supportLineDirection)
    {
        var stiffnessDirection = struXMLGeometryConverter.Point3D(stiffnessStruXML.Direction);

        // Without a rigidity group, Mov and Rot map straight to the moving and rotation stiffness
        // of the chosen axis.
        if (stiffnessStruXML.Rigidity_group == null)
        {
            if (supportLineDirection.IsParallel(stiffnessDirection, 6))
            {
                return new Stiffnesses
                {
                    MovingLocalX = ConvertStiffness(stiffnessStruXML.Mov),
                    RotationLocalX    = ConvertStiffness(stiffnessStruXML.Rot)
                };
            }

            return new Stiffnesses
            {
                MovingLocalZ = ConvertStiffness(stiffnessStruXML.Mov),
                RotationLocalZ    = ConvertStiffness(stiffnessStruXML.Rot)
            };
        }

        IStiffness gruppeStiffness = null;
        {
          // Each spring overwrites gruppeStiffness, so only the last spring in Springs is kept.
          foreach (var stiffness in stiffnessStruXML.Rigidity_group.Springs) gruppeStiffness = ConvertStiffness(stiffness);


            IStiffness motStiffness;
            IStiffness rotStiffness;
            // A Motion group puts the spring on translation and a zero Stiffness(0, 0) on
            // rotation; any other type does the reverse.
            if (stiffnessStruXML.Rigidity_group.Type == PribeDex.Interop.StruXml.Data.Motion_type.Motion)
            {
                motStiffness = gruppeStiffness;
                rotStiffness = new Stiffness(0, 0);
            }
            else
            {
                motStiffness = new Stiffness(0, 0);
                rotStiffness = gruppeStiffness;
            }

            if (supportLineDirection.IsParallel(stiffnessDirection, 6))
                return new Stiffnesses
                {
                    MovingLocalX = motStiffness, RotationLocalX = rotStiffness
                };
            // These zero fallbacks apply only on the local Z path, after the parallel case has
            // returned.
            motStiffness ??= new Stiffness(0, 0);
            rotStiffness ??= new Stiffness(0, 0);
            return new Stiffnesses
            {
                MovingLocalZ = motStiffness, RotationLocalZ = rotStiffness
            };
        }
    }

    /// <summary>
    /// Takes a predefined Guid from the registered edge connections; otherwise builds a connection
    /// from the group's springs and plastic limits.
    /// </summary>
    private IEdgeConnection GroupEdgeConnection(PribeDex.Interop.StruXml.Data.Support_rigidity_data_typeGroup stiffness)
    {
        if (stiffness.Predefined_rigidity != null)
        {
            var guid = stiffness.Predefined_rigidity.Guid;
            // First throws InvalidOperationException when no registered edge connection has this
            // Guid.
            return edgeTypeConverter.GetEdgeConnections().First(x => x.Guid == new Guid(guid));
        }
        var rigiditiyGroup = stiffness.Rigidity_group;

        var stiffnesses = edgeConnectionConverterService.StiffnessRecordConverter(rigiditiyGroup.Springs);

        var lineSupportPlasticity = edgeConnectionConverterService.PlasticLimitsConverter(rigiditiyGroup.Plastic_limits);

        var newEdgeConnection = new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection
        {
            // Each call creates a new random Guid, so two supports with identical group data get
            // distinct connections. The name, friction 1 and Detach None are fixed.
            Guid              = Guid.NewGuid(), Name = "Line support", FrictionCoefficient = 1, Detach = global::Domain.DataTransferObject.Enums.DetachEnum.None, Stiffnesses = stiffnesses, PlasticLimits = lineSupportPlasticity
        };

        return newEdgeConnection;
    }

    /// <summary>
    /// Copies the positive and negative stiffness values one to one.
    /// </summary>
    private static IStiffness ConvertStiffness(PribeDex.Interop.StruXml.Data.Stiff_base_type stiffnessStruXML) { return new Stiffness { Positive = stiffnessStruXML.Pos, Negative = stiffnessStruXML.Neg }; }

    /// <summary>
    /// Follows the same axis choice as SetStiffness, using the same parallel check against the
    /// Directed direction.
    /// </summary>
    private IPlasticLimits SetPlasticLimits(PribeDex.Interop.StruXml.Data.Support_rigidity_data_typeDirected stiffnessStruXML, Point3D supportLineDirection)
    {
        var plasticLimitDirection = struXMLGeometryConverter.Point3D(stiffnessStruXML.Direction);

        if (stiffnessStruXML.Rigidity_group == null)
        {
            if (supportLineDirection.IsParallel(plasticLimitDirection, 6))
            {
                return new PlasticLimits
                {
                    MovingLocalX = stiffnessStruXML.Plastic_limit_forces != null ? ConvertPlasticLimit(stiffnessStruXML.Plastic_limit_forces) : new PlasticLimit(),
                    RotationLocalX    = stiffnessStruXML.Plastic_limit_moments != null ? ConvertPlasticLimit(stiffnessStruXML.Plastic_limit_moments) : new PlasticLimit()
                };
            }

            return new PlasticLimits
            {
                MovingLocalZ = stiffnessStruXML.Plastic_limit_forces != null ? ConvertPlasticLimit(stiffnessStruXML.Plastic_limit_forces) : new PlasticLimit(),
                RotationLocalZ    = stiffnessStruXML.Plastic_limit_moments != null ? ConvertPlasticLimit(stiffnessStruXML.Plastic_limit_moments) : new PlasticLimit()
            };
        }

        var supportPlasticLimits = new PlasticLimits();
        IPlasticLimit plasticLimit = null;
        // As with springs, each plastic limit overwrites the previous one, so only the last entry
        // is kept.
        foreach (var plasticity in stiffnessStruXML.Rigidity_group.Plastic_limits)
            plasticLimit = ConvertPlasticLimit(plasticity);

        IPlasticLimit movingPlasticLimit = null, rotationPlasticLimit = null;

        if (stiffnessStruXML.Rigidity_group.Type == PribeDex.Interop.StruXml.Data.Motion_type.Motion)
            movingPlasticLimit = plasticLimit;
        else
            rotationPlasticLimit = plasticLimit;

        if (supportLineDirection.IsParallel(plasticLimitDirection, 6))
        {
            // Only the limit matching the group's motion type is assigned; the other axis keeps
            // whatever the new PlasticLimits object starts with.
            if (movingPlasticLimit != null) supportPlasticLimits.MovingLocalX = movingPlasticLimit;
            if (rotationPlasticLimit != null) supportPlasticLimits.RotationLocalX = rotationPlasticLimit;
            return supportPlasticLimits;
        }

        if (movingPlasticLimit != null) supportPlasticLimits.MovingLocalZ = movingPlasticLimit;
        if (rotationPlasticLimit != null) supportPlasticLimits.RotationLocalZ = rotationPlasticLimit;
        return supportPlasticLimits;
    }

    /// <summary>
    /// A missing Pos or Neg becomes 10^6 = 1,000,000.
    /// </summary>
    private static IPlasticLimit ConvertPlasticLimit(PribeDex.Interop.StruXml.Data.Plasticity_type plasticityType)
    {
        return new PlasticLimit
        {
            Positive = plasticityType.Pos ?? Math.Pow(10, 6), Negative = plasticityType.Neg ?? Math.Pow(10, 6)
        };
    }
}
