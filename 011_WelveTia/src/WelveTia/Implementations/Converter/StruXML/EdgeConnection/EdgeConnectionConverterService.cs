/*
 * Turns StruXML edge-connection and rigidity data into domain EdgeConnection objects, and some of
 * them further into PointConnectionType. Ec_type, library entries and connected-point data are
 * routed to the matching Convert overload by which inline part is present: a single rigidity
 * record, a rigidity group, or just a Guid reference. Group data holds lists of stiffness and
 * plastic-limit records; only the first record is used, and a shared flag is raised whenever the
 * records differ. Call Clean before an import and read GetErrorMessage afterwards, because the
 * flag is never cleared anywhere else.
 */
using Common.Interfaces;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Stiffness;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Converter.StruXML.EdgeConnection
{
    using EdgeConnection = global::Domain.Models.Dimension.EdgeConnection.EdgeConnection;

    /// <summary>
    /// Keeps one piece of state across calls, the mismatch flag, so a single instance gathers the
    /// result of a whole import run.
    /// </summary>
    public class EdgeConnectionConverterService : ICleanAble, IErrorMessage
    {
        /// <summary>
        /// Used only to supply the error text returned by GetErrorMessage.
        /// </summary>
        private readonly ImportStruXMLLanguage language = new ImportStruXMLLanguage();
        /// <summary>
        /// Once set to true by either list converter, it stays true through later conversions until
        /// Clean resets it.
        /// </summary>
        private bool notSameForAllCalculations;

        public void Clean()
        {
            notSameForAllCalculations = false;
        }

        public string GetErrorMessage()
        {
            // An empty string means no group has had differing records since the last Clean.
            return notSameForAllCalculations ? language.ErrorEdgeConnectionsStiffnessPlasticLimitNotSameAllCalculations : "";
        }

        /// <summary>
        /// Only an object whose exact runtime type is Reference_type yields a Guid, because GetType
        /// equality does not match subclasses. Any other object gives Guid.Empty, and a null
        /// argument throws at GetType.
        /// </summary>
        public Guid Convert(object edgeConnection)
        {
            if(edgeConnection.GetType() == typeof(Reference_type))
            {
                // Parsing the reference string with new Guid throws a FormatException if the
                // string is not a Guid.
                return new Guid(((Reference_type)edgeConnection).Guid);
            }

            return Guid.Empty;
        }

        /// <summary>
        /// The inline Rigidity is checked first, so when both Rigidity and Rigidity_group are set,
        /// the group is ignored.
        /// </summary>
        public IEdgeConnection Convert(Ec_type edgeConnection)
        {
            if(edgeConnection == null)
            {
                return null;
            }

            if(edgeConnection.Rigidity != null)
            {
                return Convert(edgeConnection.Rigidity, edgeConnection.Name);
            }

            if (edgeConnection.Rigidity_group != null)
            {
                return Convert(edgeConnection.Rigidity_group, edgeConnection.Name);
            }

            // This point is reached only when both inline parts are null, so the helper returns an
            // object that holds only the Guid and Name.
            return EdgeConnectionToLibraryConverter(edgeConnection);
        }
        /// <summary>
        /// This rigidity form has no friction value, so FrictionCoefficient keeps the
        /// EdgeConnection default.
        /// </summary>
        public EdgeConnection Convert(Rigidity_data_type2 propertiesEdgeConnection, string name)
        {
            if (propertiesEdgeConnection == null)
            {
                return null;
            }

            // Motions and Rotations must be non-null, because ConvertStiffnesses reads their
            // fields without a check. Plastic limits may be missing.
            return new EdgeConnection
            {
                Name = name,
                Detach = ConvertDetach(propertiesEdgeConnection.Detach),
                Stiffnesses = ConvertStiffnesses(propertiesEdgeConnection.Motions, propertiesEdgeConnection.Rotations),
                PlasticLimits = ConvertPlasticLimits(propertiesEdgeConnection.Plastic_limit_forces, propertiesEdgeConnection.Plastic_limit_moments),
            };
        }

        /// <summary>
        /// A group stores its values as lists of records, so the list converters are used. They may
        /// set the mismatch flag and need non-empty lists.
        /// </summary>
        public EdgeConnection Convert(Rigidity_group_type3 propertiesEdgeConnection, string name)
        {
            if (propertiesEdgeConnection == null)
            {
                return null;
            }

            return new EdgeConnection
            {
                Name = name,
                Detach = ConvertDetach(propertiesEdgeConnection.Detach),
                FrictionCoefficient = propertiesEdgeConnection.Friction,
                Stiffnesses = StiffnessRecordConverter(propertiesEdgeConnection.Springs),
                PlasticLimits = PlasticLimitsConverter(propertiesEdgeConnection.Plastic_limits),
            };
        }

        /// <summary>
        /// Same mapping as the Rigidity_data_type2 overload, plus the Friction value.
        /// </summary>
        public EdgeConnection Convert(Rigidity_data_type3 propertiesEdgeConnection, string name)
        {
            if(propertiesEdgeConnection == null)
            {
                return null;
            }
            
            return new EdgeConnection
            {
                Name = name,
                Detach = ConvertDetach(propertiesEdgeConnection.Detach),
                FrictionCoefficient = propertiesEdgeConnection.Friction,
                Stiffnesses = ConvertStiffnesses(propertiesEdgeConnection.Motions, propertiesEdgeConnection.Rotations),
                PlasticLimits = ConvertPlasticLimits(propertiesEdgeConnection.Plastic_limit_forces, propertiesEdgeConnection.Plastic_limit_moments),
            };
        }

        /// <summary>
        /// Unlike Convert(Ec_type), the group is checked last here, so it overwrites an inline
        /// Rigidity when both are present. At least one of the two must be set, or the final step
        /// receives null.
        /// </summary>
        public PointConnectionType ConvertToPointConnection(Connected_points_type pointConnectionProperties)
        {
            EdgeConnection edgeConnection = null;
            
            if (pointConnectionProperties.Rigidity != null)
            {
                // An inline rigidity gets the fixed name "Point connection".
                edgeConnection = Convert(pointConnectionProperties.Rigidity, "Point connection");
            }

            if (pointConnectionProperties.Rigidity_group != null)
            {
                var stiffnesses = StiffnessRecordConverter(pointConnectionProperties.Rigidity_group.Springs);
                var plasticLimits = PlasticLimitsConverter(pointConnectionProperties.Rigidity_group.Plastic_limits);
                // The group path sets no Name or Guid, and it fixes friction to 1 and detach to
                // None instead of reading them from the group.
                edgeConnection = new EdgeConnection
                {
                    FrictionCoefficient = 1,
                    Detach = DetachEnum.None,
                    Stiffnesses = stiffnesses,
                    PlasticLimits = plasticLimits
                };
            }

            // Only Guid, Name, Detach, Stiffnesses and PlasticLimits are carried over. Friction is
            // dropped.
            return ConvertEdgeConnectionToPointConnectionType(edgeConnection);
        }

        /// <summary>
        /// The argument must be non-null. A null goes through RigidityDatalibType2Convert as null
        /// and then fails in the conversion to PointConnectionType.
        /// </summary>
        public PointConnectionType ConvertToPointConnection(Rigidity_datalib_type2 rigidityDatalibType2)
        {
            EdgeConnection edgeConnection = RigidityDatalibType2Convert(rigidityDatalibType2);
            return ConvertEdgeConnectionToPointConnectionType(edgeConnection);
        }

        /// <summary>
        /// Only the wrapper's Name is taken. Its Guid is not set on the result, unlike the
        /// Rigidity_datalib_type3 overload.
        /// </summary>
        public EdgeConnection RigidityDatalibType2Convert(Rigidity_datalib_type2 propertiesEdgeConnection)
        {
            if (propertiesEdgeConnection == null)
            {
                return null;
            }

            return Convert(propertiesEdgeConnection.Rigidity, propertiesEdgeConnection.Name);
        }

        /// <summary>
        /// An inline rigidity takes precedence over the group. If neither is present, the group
        /// Convert returns null and setting Guid throws, so one of them is required.
        /// </summary>
        public EdgeConnection Convert(Rigidity_datalib_type3 edgeConnectionLibrary)
        {
            var rigidity = edgeConnectionLibrary.Rigidity;
            if (rigidity != null)
            {
                var edgeConnection = Convert(rigidity, edgeConnectionLibrary.Name);
                edgeConnection.Guid = new Guid(edgeConnectionLibrary.Guid);
                return edgeConnection;
            }

            EdgeConnection connection = Convert(edgeConnectionLibrary.Rigidity_group, edgeConnectionLibrary.Name);
            connection.Guid = new Guid(edgeConnectionLibrary.Guid);
            
            return connection;
        }

        private IEdgeConnection EdgeConnectionToLibraryConverter(Ec_type edgeConnection)
        {
            // Edgeconnection in library can only be defined as a rigidity group.
            var rigidityGroup = edgeConnection.Rigidity_group;
            // Without a group the entry is only a reference: Guid and Name are set, and all other
            // properties keep their defaults.
            if (rigidityGroup == null)
            {
                return new EdgeConnection
                {
                    Guid = new Guid(edgeConnection.Guid),
                    Name = edgeConnection.Name
                };
            }
            return new EdgeConnection
            {
                Guid = new Guid(edgeConnection.Guid),
                Name = edgeConnection.Name,
                FrictionCoefficient = rigidityGroup.Friction,
                Detach = ConvertDetach(rigidityGroup.Detach),
                Stiffnesses = StiffnessRecordConverter(rigidityGroup.Springs),
                PlasticLimits = PlasticLimitsConverter(rigidityGroup.Plastic_limits)
            };
        }
        
        /// <summary>
        /// Detach_type.Empty and any value not listed here both map to DetachEnum.None.
        /// </summary>
        private DetachEnum ConvertDetach(Detach_type detach)
        {
            switch (detach)
            {
                case Detach_type.Empty: return DetachEnum.None;
                case Detach_type.X_tens: return DetachEnum.XLocalDirectionTension;
                case Detach_type.X_comp: return DetachEnum.XLocalDirectionCompression;
                case Detach_type.Y_tens: return DetachEnum.YLocalDirectionTension;
                case Detach_type.Y_comp: return DetachEnum.YLocalDirectionCompression;
                case Detach_type.Z_tens: return DetachEnum.ZLocalDirectionTension;
                case Detach_type.Z_comp: return DetachEnum.ZLocalDirectionCompression;
                default: return DetachEnum.None;
            }
        }
        
        /// <summary>
        /// Each of the three axes carries separate positive and negative stiffness. The forces
        /// argument fills the translational (MovingLocal) entries and the moments argument fills
        /// the rotational ones.
        /// </summary>
        private Stiffnesses ConvertStiffnesses(Stiffness_type forces, Stiffness_type moments)
        {
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness {Positive = forces.X_pos, Negative = forces.X_neg},
                MovingLocalY = new Stiffness {Positive = forces.Y_pos, Negative = forces.Y_neg},
                MovingLocalZ = new Stiffness {Positive = forces.Z_pos, Negative = forces.Z_neg},
                RotationLocalX = new Stiffness {Positive = moments.X_pos, Negative = moments.X_neg},
                RotationLocalY = new Stiffness {Positive = moments.Y_pos, Negative = moments.Y_neg},
                RotationLocalZ = new Stiffness {Positive = moments.Z_pos, Negative = moments.Z_neg},
            };
        }

        /// <summary>
        /// When both inputs are missing, the result is a default PlasticLimits with no axis entries
        /// filled. When only one is missing, that half gets three default PlasticLimit objects from
        /// the helper.
        /// </summary>
        private PlasticLimits ConvertPlasticLimits(Plasticity_type_3d plastic_limit_forces, Plasticity_type_3d plastic_limit_moments)
        {
            if (plastic_limit_forces == null && plastic_limit_moments == null)
            {
                return new PlasticLimits();
            }

            // Each returned list has exactly three entries, in X, Y, Z order, which the indices 0
            // to 2 below rely on.
            var forceLimits = PlasticLimits(plastic_limit_forces);
            var momentLimits = PlasticLimits(plastic_limit_moments);
            
            return new PlasticLimits
            {
                MovingLocalX = forceLimits[0],
                MovingLocalY = forceLimits[1],
                MovingLocalZ = forceLimits[2],
                RotationLocalX = momentLimits[0],
                RotationLocalY = momentLimits[1],
                RotationLocalZ = momentLimits[2],
            };
        }

        /// <summary>
        /// A missing record gives default-constructed limits. A record with a missing single value
        /// gets 1e6 for that value instead. For example, X_pos null and X_neg 50 gives Positive
        /// 1000000 and Negative 50.
        /// </summary>
        private List<PlasticLimit> PlasticLimits(Plasticity_type_3d plasticLimitForces)
        {
            if (plasticLimitForces == null)
            {
                return new List<PlasticLimit> {new PlasticLimit(), new PlasticLimit(), new PlasticLimit()};
            }

            return new List<PlasticLimit>
                {
                    new PlasticLimit
                    {
                        Positive = plasticLimitForces.X_pos ?? Math.Pow(10, 6),
                        Negative = plasticLimitForces.X_neg ?? Math.Pow(10, 6),
                        
                    },
                    new PlasticLimit
                    {
                        Positive = plasticLimitForces.Y_pos ?? Math.Pow(10, 6),
                        Negative = plasticLimitForces.Y_neg ?? Math.Pow(10, 6),
                    },
                    new PlasticLimit
                    {
                        Positive = plasticLimitForces.Z_pos ?? Math.Pow(10, 6),
                        Negative = plasticLimitForces.Z_neg ?? Math.Pow(10, 6),
                    },
                };
        }

        /// <summary>
        /// Only the first record is converted. The others are used only to decide whether to raise
        /// the mismatch flag. An empty list throws at First().
        /// </summary>
        public Stiffnesses StiffnessRecordConverter(IList<Stiffness_record> stiffnessRecords)
        {
            if (stiffnessRecords.Count > 1 && !IsStiffnessSameForAllCalculations(stiffnessRecords))
            {
                notSameForAllCalculations = true;
            }

            return StiffnessRecordConverter(stiffnessRecords.First());
        }

        /// <summary>
        /// K fields fill the translational stiffnesses and C fields fill the rotational ones, each
        /// split into positive and negative.
        /// </summary>
        private static Stiffnesses StiffnessRecordConverter(Stiffness_record stiffnessRecord)
        {
            return new Stiffnesses
            {
                MovingLocalX = new Stiffness { Positive = System.Convert.ToDouble(stiffnessRecord.Kx_pos), Negative = System.Convert.ToDouble(stiffnessRecord.Kx_neg) },
                MovingLocalY = new Stiffness { Positive = System.Convert.ToDouble(stiffnessRecord.Ky_pos), Negative = System.Convert.ToDouble(stiffnessRecord.Ky_neg) },
                MovingLocalZ = new Stiffness { Positive = stiffnessRecord.Kz_pos, Negative = System.Convert.ToDouble(stiffnessRecord.Kz_neg) },
                RotationLocalX = new Stiffness { Positive = System.Convert.ToDouble(stiffnessRecord.Cx_pos), Negative = System.Convert.ToDouble(stiffnessRecord.Cx_neg) },
                RotationLocalY = new Stiffness { Positive = System.Convert.ToDouble(stiffnessRecord.Cy_pos), Negative = System.Convert.ToDouble(stiffnessRecord.Cy_neg) },
                RotationLocalZ = new Stiffness { Positive = System.Convert.ToDouble(stiffnessRecord.Cz_pos), Negative = System.Convert.ToDouble(stiffnessRecord.Cz_neg) },
            };
        }

        /// <summary>
        /// Same rule as the stiffness list: the first record wins, any difference raises the flag,
        /// and an empty list throws.
        /// </summary>
        public PlasticLimits PlasticLimitsConverter(IList<Plasticity3d_record> plasticLimits)
        {
            if (plasticLimits.Count > 1 && !IsPlasticLimitSameForAllCalculations(plasticLimits))
            {
                notSameForAllCalculations = true;
            }
            return PlasticLimitConverter(plasticLimits.First());
        }

        /// <summary>
        /// Every null force or moment value falls back to 1e6. A present value, including 0, is
        /// kept as given.
        /// </summary>
        private PlasticLimits PlasticLimitConverter(Plasticity3d_record plasticity3d)
        {
            return new PlasticLimits
            {
                MovingLocalX = new PlasticLimit
                {
                    Positive = plasticity3d.Force_x_pos ?? Math.Pow(10, 6),
                    Negative = plasticity3d.Force_x_neg ?? Math.Pow(10, 6),
                },
                MovingLocalY = new PlasticLimit
                {
                    Positive = plasticity3d.Force_y_pos ?? Math.Pow(10, 6),
                    Negative = plasticity3d.Force_y_neg ?? Math.Pow(10, 6),
                },
                MovingLocalZ = new PlasticLimit
                {
                    Positive = plasticity3d.Force_z_pos ?? Math.Pow(10, 6),
                    Negative = plasticity3d.Force_z_neg ?? Math.Pow(10, 6),
                },
                RotationLocalX = new PlasticLimit
                {
                    Positive = plasticity3d.Moment_x_pos ?? Math.Pow(10, 6),
                    Negative = plasticity3d.Moment_x_neg ?? Math.Pow(10, 6),
                },
                RotationLocalY = new PlasticLimit
                {
                    Positive = plasticity3d.Moment_y_pos ?? Math.Pow(10, 6),
                    Negative = plasticity3d.Moment_y_neg ?? Math.Pow(10, 6),
                },
                RotationLocalZ = new PlasticLimit
                {
                    Positive = plasticity3d.Moment_z_pos ?? Math.Pow(10, 6),
                    Negative = plasticity3d.Moment_z_neg ?? Math.Pow(10, 6),
                },
            };
        }

        /// <summary>
        /// The argument must be non-null, since its properties are read directly.
        /// </summary>
        private PointConnectionType ConvertEdgeConnectionToPointConnectionType(IEdgeConnection edgeConnection)
        {
            return new PointConnectionType
            {
                Guid = edgeConnection.Guid,
                Name = edgeConnection.Name,
                Detach = edgeConnection.Detach,
                Stiffnesses = edgeConnection.Stiffnesses,
                PlasticLimits = edgeConnection.PlasticLimits
            };
        }

        /// <summary>
        /// Only neighbouring records are compared. Values 0, 0.09 and 0.18 therefore count as the
        /// same, even though the first and last differ by more than the tolerance.
        /// </summary>
        private static bool IsPlasticLimitSameForAllCalculations(IList<Plasticity3d_record> limits)
        {
            for (var i = 0; i < limits.Count-1; i++)
            {
                var l1 = limits[i];
                var l2 = limits[i+1];
                if (!AreEqual(l1.Force_x_pos, l2.Force_x_pos)) return false;
                if (!AreEqual(l1.Force_x_neg, l2.Force_x_neg)) return false;
                if (!AreEqual(l1.Force_y_pos, l2.Force_y_pos)) return false;
                if (!AreEqual(l1.Force_y_neg, l2.Force_y_neg)) return false;
                if (!AreEqual(l1.Force_z_pos, l2.Force_z_pos)) return false;
                if (!AreEqual(l1.Force_z_neg, l2.Force_z_neg)) return false;
                if (!AreEqual(l1.Moment_x_pos, l2.Moment_x_pos)) return false;
                if (!AreEqual(l1.Moment_x_neg, l2.Moment_x_neg)) return false;
                if (!AreEqual(l1.Moment_y_pos, l2.Moment_y_pos)) return false;
                if (!AreEqual(l1.Moment_y_neg, l2.Moment_y_neg)) return false;
                if (!AreEqual(l1.Moment_z_pos, l2.Moment_z_pos)) return false;
                if (!AreEqual(l1.Moment_z_neg, l2.Moment_z_neg)) return false;
            }
            return true;
        }
        
        /// <summary>
        /// Two nulls are equal and one null is never equal to a value. Otherwise the difference
        /// must be strictly less than the tolerance, so with the default 0.1, 2.0 and 2.05 are
        /// equal but 2.0 and 2.25 are not.
        /// </summary>
        public static bool AreEqual(double? a, double? b, double tolerance = 0.1)
        {
            if (!a.HasValue || !b.HasValue)
                return a == b;

            return Math.Abs(a.Value - b.Value) < tolerance;
        }

        /// <summary>
        /// Compares neighbouring records with a fixed 0.1 threshold using &gt;. A difference of
        /// exactly 0.1 therefore counts as the same here, while AreEqual would treat it as
        /// different.
        /// </summary>
        private static bool IsStiffnessSameForAllCalculations(IList<Stiffness_record> stiffnesses)
        {
            for(var i = 0; i < stiffnesses.Count - 1; i++)
            {
                var s1 = stiffnesses[i];
                var s2 = stiffnesses[i+1];

                if (Math.Abs(s1.Kx_neg - s2.Kx_neg) > 0.1) return false;
                if (Math.Abs(s1.Ky_neg - s2.Ky_neg) > 0.1) return false;
                if (Math.Abs(s1.Kz_neg - s2.Kz_neg) > 0.1) return false;
                
                if (Math.Abs(s1.Kx_pos - s2.Kx_pos) > 0.1) return false;
                if (Math.Abs(s1.Ky_pos - s2.Ky_pos) > 0.1) return false;
                if (Math.Abs(s1.Kz_pos - s2.Kz_pos) > 0.1) return false;
                
                if (Math.Abs(s1.Cx_neg - s2.Cx_neg) > 0.1) return false;
                if (Math.Abs(s1.Cy_neg - s2.Cy_neg) > 0.1) return false;
                if (Math.Abs(s1.Cz_neg - s2.Cz_neg) > 0.1) return false;

                if (Math.Abs(s1.Cx_pos - s2.Cx_pos) > 0.1) return false;
                if (Math.Abs(s1.Cy_pos - s2.Cy_pos) > 0.1) return false;
                if (Math.Abs(s1.Cz_pos - s2.Cz_pos) > 0.1) return false;
            }
            return true;
        }
    }
}
