/*
 * Converts the StruXML point supports into IPointSupport objects, each linked by guid to an edge
 * connection in the library kept by edgeTypeConverter. Convert first registers every support
 * library entry under its database guid and then converts each support. A Group gives the
 * stiffness from an explicit rigidity, a predefined library entry, a rigidity group or a lookup by
 * predefined guid, and gives the rotation from the local axes. A Directed support replaces both
 * with a single-axis stiffness and a rotation derived from its direction. The chosen connection is
 * registered, and the returned library guid becomes the support's EdgeType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Supports;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using Domain.DataTransferObject.Support;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter;
using WelveTia.Implementations.Converter.StruXML.EdgeConnection;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML.Supports
{
    [DoNotAutoLoad]
    public class PointSupportConverterService : IPointSupportConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly IEdgeTypeConverter edgeTypeConverter;
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        private readonly EdgeConnectionConverterService edgeConnectionConverterService;

        public PointSupportConverterService(IDatabaseStruXML databaseStruXML, IEdgeTypeConverter edgeTypeConverter,
            StruXMLGeometryConverter struXMLGeometryConverter, EdgeConnectionConverterService edgeConnectionConverterService)
        {
            this.databaseStruXML = databaseStruXML;
            this.edgeTypeConverter = edgeTypeConverter;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
            this.edgeConnectionConverterService = edgeConnectionConverterService;
        }

        public IEnumerable<IPointSupport> Convert()
        {
            List<IPointSupport> supports = new List<IPointSupport>();

            // Unlike line loads, a missing collection gives an empty list here, not null.
            if (databaseStruXML.GetPointSupports() == null)
            {
                return supports;
            }

            // The library must be registered first so that GroupEdgeConnection can find predefined
            // entries by guid among edgeTypeConverter's connections.
            foreach (IEdgeConnection edgeConnection in AddLibrary())
            {
                edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edgeConnection);
            }

            supports.AddRange(from pointSupport in databaseStruXML.GetPointSupports()
                select ConvertLineSupport(pointSupport));

            return supports;
        }

        private IEnumerable<IEdgeConnection> AddLibrary()
        {
            List<IEdgeConnection> edgeConnections = new List<IEdgeConnection>();

            foreach (Rigidity_datalib_type2 support in databaseStruXML.GetPointSupportLibrary())
            {
                IEdgeConnection edgeConnection = edgeTypeConverter.ConvertEdgeConnection(support.Rigidity, support.Name);
                // The database guid replaces the converted guid, so that predefined references in
                // supports match this entry.
                edgeConnection.Guid = new Guid(support.Guid);
                edgeConnections.Add(edgeConnection);
            }

            return edgeConnections;
        }

        private IPointSupport ConvertLineSupport(Point_support_type pointSupport)
        {
            Point3D localZ = struXMLGeometryConverter.Point3D(pointSupport.Position);
            IPointSupport support = new PointSupport
            {
                Guid = new Guid(pointSupport.Guid),
                Name = pointSupport.Name,
                Position = localZ
            };

            // Stays null when the support has neither a Group nor a Directed part, and is passed
            // on in that state.
            IEdgeConnection edgeConnection = null;

            if (pointSupport.Group != null)
            {
                Support_rigidity_data_typeGroup supportRigidityDataTypeGroup = pointSupport.Group;
                if (supportRigidityDataTypeGroup.Rigidity != null)
                {
                    edgeConnection = edgeTypeConverter.ConvertEdgeConnection(supportRigidityDataTypeGroup.Rigidity,
                        pointSupport.Name);
                }
                else
                {
                    // A predefined reference is used only when its guid string appears in the
                    // library list, compared as plain strings.
                    if (supportRigidityDataTypeGroup.Predefined_rigidity != null &&
                        databaseStruXML.GetPointSupportLibrary().Select(x => x.Guid)
                            .Contains(supportRigidityDataTypeGroup.Predefined_rigidity.Guid))
                    {
                        Rigidity_datalib_type2 rigidityDatalibType2 = databaseStruXML.GetPointSupportLibrary()
                            .First(x => x.Guid == supportRigidityDataTypeGroup.Predefined_rigidity.Guid);
                        edgeConnection = edgeTypeConverter.ConvertEdgeConnection(rigidityDatalibType2);
                    }
                    else if (supportRigidityDataTypeGroup.Rigidity_group != null)
                    {
                        Rigidity_group_type2 rigidityGroupType2 = supportRigidityDataTypeGroup.Rigidity_group;
                        IStiffnesses stiffnesses = edgeConnectionConverterService.StiffnessRecordConverter(rigidityGroupType2.Springs);
                        IPlasticLimits plasticLimits = edgeConnectionConverterService.PlasticLimitsConverter(rigidityGroupType2.Plastic_limits);
                        // Each call gets a fresh guid, a friction coefficient of 1 and no detach
                        // setting.
                        edgeConnection = new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection
                        {
                            Guid = Guid.NewGuid(),
                            Name = "Point support",
                            FrictionCoefficient = 1,
                            Detach = DetachEnum.None,
                            Stiffnesses = stiffnesses,
                            PlasticLimits = plasticLimits
                        };
                    }
                    else
                    {
                        // Reached when the predefined guid is not in the library and there is no
                        // rigidity group. The lookup parses the guid and uses First, so a null
                        // reference, a bad guid or no match throws.
                        edgeConnection = GroupEdgeConnection(supportRigidityDataTypeGroup);
                    }
                }

                // In every Group case, the rotation comes from the group's local x and y axes.
                Point3D localX = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_x);
                Point3D localY = struXMLGeometryConverter.Point3D(supportRigidityDataTypeGroup.Local_y);
                support.Rotation = Quaternion.NewQuaternion().DictionX(localX).DictionY(localY);
            }

            if (pointSupport.Directed != null)
            {
                // Normalised so that the axis test below can compare Z against 1.
                Point3D vector = struXMLGeometryConverter.Point3D(pointSupport.Directed.Direction).ConvertToUnitVector();

                // A Directed part replaces any connection and rotation set from a Group.
                edgeConnection = SingleSupportEdgeConnection(pointSupport);
                // The helper axis must not be parallel to the direction, or the cross product is
                // zero. Global Z is used unless the direction is within 0.1 of Z = 1 or Z = -1, in
                // which case global X is used. For direction (0,0,1), X × Z gives (0,-1,0).
                Point3D perpendicular = (Math.Abs(Math.Abs(vector.Z) - 1) < 0.1 ? new Point3D(1, 0, 0) : new Point3D(0, 0, 1)).CrossProduct(vector).ConvertToUnitVector();
                support.Rotation = Quaternion.NewQuaternion().LeftVector(perpendicular).ForwardVector(vector);
            }

            // The guid returned by the library registration, not the connection's own guid, is
            // stored as the support's edge type.
            support.EdgeType = edgeTypeConverter.AddEdgeConnectionToLibraryGetLibraryGuid(edgeConnection);
            
            return support;
        }

        private IEdgeConnection GroupEdgeConnection(Support_rigidity_data_typeGroup stiffness)
        {
            string guidString = stiffness.Predefined_rigidity.Guid;
            return edgeTypeConverter.GetEdgeConnections().First(x => x.Guid == new Guid(guidString));
        }

        private IEdgeConnection SingleSupportEdgeConnection(Point_support_type pointSupport)
        {
            Support_rigidity_data_typeDirected stiffnessStruXML = pointSupport.Directed;
            // No Guid is set here, so it keeps the EdgeConnection default.
            global::Domain.Models.Dimension.EdgeConnection.EdgeConnection edgeConnection = new global::Domain.Models.Dimension.EdgeConnection.EdgeConnection
            {
                Name = pointSupport.Name,
                Stiffnesses = SetStiffness(stiffnessStruXML),
                PlasticLimits = SetPlasticLimits(stiffnessStruXML)
            };
            return edgeConnection;
        }

        private IStiffnesses SetStiffness(Support_rigidity_data_typeDirected stiffnessStruXML)
        {
            // Without a rigidity group, Mov fills the moving stiffness and Rot the rotational one,
            // both on local Z.
            if (stiffnessStruXML.Rigidity_group == null)
            {
                return new Stiffnesses
                {
                    MovingLocalZ = ConvertStiffness(stiffnessStruXML.Mov),
                    RotationLocalZ = ConvertStiffness(stiffnessStruXML.Rot)
                };
            }

            IStiffness stiffness = null;
            // Only the last spring is kept. For example, with two springs the second wins. With no
            // springs, stiffness stays null and falls back to zero below.
            foreach (Stiff_base_type stiffBaseType in stiffnessStruXML.Rigidity_group.Springs)
            {
                stiffness = ConvertStiffness(stiffBaseType);
            }

            IStiffness stiffMove;
            IStiffness stiffRotation;
            // A Motion group puts the spring on movement, and any other type puts it on rotation.
            // The unused side gets Stiffness(0, 0).
            if (stiffnessStruXML.Rigidity_group.Type == Motion_type.Motion)
            {
                stiffMove = stiffness;
                stiffRotation = new Stiffness(0, 0);
            }
            else
            {
                stiffMove = new Stiffness(0, 0);
                stiffRotation = stiffness;
            }

            return new Stiffnesses
            {
                MovingLocalZ = stiffMove ?? new Stiffness(0, 0),
                RotationLocalZ = stiffRotation ?? new Stiffness(0, 0)
            };
        }

        private static IStiffness ConvertStiffness(Stiff_base_type stiffnessStruXML)
        {
            Stiffness stiffness = new Stiffness
            {
                Positive = stiffnessStruXML.Pos,
                Negative = stiffnessStruXML.Neg
            };
            return stiffness;
        }

        private IPlasticLimits SetPlasticLimits(Support_rigidity_data_typeDirected stiffnessStruXML)
        {
            if (stiffnessStruXML.Rigidity_group == null)
            {
                return new PlasticLimits
                {
                    MovingLocalZ = stiffnessStruXML.Plastic_limit_forces != null ? ConvertPlasticLimit(stiffnessStruXML.Plastic_limit_forces) : new PlasticLimit(),
                    RotationLocalZ = stiffnessStruXML.Plastic_limit_moments != null ? ConvertPlasticLimit(stiffnessStruXML.Plastic_limit_moments) : new PlasticLimit()
                };
            }

            PlasticLimits plasticLimits = new PlasticLimits();

            IPlasticLimit plasticLimit = null;
            // As with the springs, only the last plastic limit is kept.
            foreach (Plasticity_type plasticityType in stiffnessStruXML.Rigidity_group.Plastic_limits)
            {
                plasticLimit = ConvertPlasticLimit(plasticityType);
            }

            IPlasticLimit plasticLimitMove = null;
            IPlasticLimit plasticLimitRotation = null;
            if (stiffnessStruXML.Rigidity_group.Type == Motion_type.Motion)
            {
                plasticLimitMove = plasticLimit;
            }
            else
            {
                plasticLimitRotation = plasticLimit;
            }

            // Unlike the stiffness, the unused side is not set to zero. It keeps whatever the new
            // PlasticLimits holds by default.
            if (plasticLimitMove != null)
            {
                plasticLimits.MovingLocalZ = plasticLimitMove;
            }

            if (plasticLimitRotation != null)
            {
                plasticLimits.RotationLocalZ = plasticLimitRotation;
            }
            
            return plasticLimits;
        }

        private static IPlasticLimit ConvertPlasticLimit(Plasticity_type plasticityType)
        {
            PlasticLimit plasticLimit = new PlasticLimit
            {
                Positive = plasticityType.Pos ?? Math.Pow(10, 6),
                Negative = plasticityType.Neg ?? Math.Pow(10, 6)
            };
            return plasticLimit;
        }
    }
}
