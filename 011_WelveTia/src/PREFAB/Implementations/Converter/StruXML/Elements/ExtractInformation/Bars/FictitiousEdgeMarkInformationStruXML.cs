/*
 * Adapts one StruXML virtual bar record to the fictitious edge mark interface, covering identity,
 * geometry, stiffness, end releases and truss force limits. Every getter reads the stored bar
 * again on each call, and nothing is cached. Geometry comes from the first and last points of the
 * bar's edge. A non-null truss behaviour marks the bar as a truss, which zeroes its bending and
 * torsional stiffness and enables the limit lists. Compression and tension limits both go through
 * GetLimits, which spreads a single limit force over a fixed set of load combination types.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.EndConditions;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.Mark.Bars.Truss;
using PribeDex.Interop.StruXml.Data;
using LoadCombinationType = DataStructureDimension.Enums.LoadCombinationType;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars
{
    public class FictitiousEdgeMarkInformationStruXML : IFictiousEdgeMarkInformation
    {
        /// <summary>
        /// Source record that every member reads from; the constructor stores it as given.
        /// </summary>
        private readonly Virtual_bar_type bar;

        public FictitiousEdgeMarkInformationStruXML(Virtual_bar_type bar)
        {
            this.bar = bar;
        }

        /// <summary>
        /// Gets the GUID of the element within the model
        /// </summary>
        public System.Guid GetElementGuid()
        {
            return new System.Guid(bar.Guid);
        }

        public System.Guid GetMarkGuid()
        {
            // The mark and the element share one identifier, so both getters return equal values.
            return GetElementGuid();
        }

        public string GetName()
        {
            return bar.Name;
        }

        public ElementType GetElementType()
        {
            return ElementType.FictitiousBar;
        }

        public Point3D GetStartPoint()
        {
            // First() throws an InvalidOperationException if the edge has no points.
            Point_type_3d point = GetEdge().Point.First();

            return new Point3D(point.X, point.Y, point.Z);
        }

        public Point3D GetLocalX()
        {
            Point_type_3d endPoint = GetEdge().Point.Last();
            Point3D localX = new Point3D(endPoint.X, endPoint.Y, endPoint.Z);

            // The direction is built from the start point and the edge's last point, then
            // normalised to unit length.
            return new Point3D(GetStartPoint(), localX).ConvertToUnitVector();
        }

        public Point3D GetLocalY()
        {
            // Local Y is passed through as stored, without normalising it or checking it against
            // local X.
            Point_type_3d local = bar.Localy;

            return new Point3D(local.X, local.Y, local.Z);
        }

        public Point3D GetPointOnPlane()
        {
            // The start point, together with the local axes, fixes the bar's plane.
            return GetStartPoint();
        }

        public Edge_type GetEdge()
        {
            return bar.Edge;
        }

        public double GetAE()
        {
            return bar.AE;
        }

        public double GetI1E()
        {
            // A truss carries axial stiffness only, so this method and the next two report zero
            // while AE keeps its value.
            if(IsTruss())
            {
                return 0;
            }

            return bar.I1E;
        }

        public double GetI2E()
        {
            if(IsTruss())
            {
                return 0;
            }

            return bar.I2E;
        }

        public double GetItG()
        {
            if(IsTruss())
            {
                return 0;
            }

            return bar.ItG;
        }

        public double GetUnitMass()
        {
            return bar.Unit_mass;
        }

        public IEndCondition GetStartEndCondition()
        {
            // Connectivity[0] describes the start node. A true flag reports null for that
            // component, and false reports the stored release value. Fewer than one entry causes
            // an out-of-range exception.
            EndCondition endCondition = new EndCondition()
            {
                MotionX = bar.Connectivity[0].M_x ? null : bar.Connectivity[0].M_x_release,
                MotionY = bar.Connectivity[0].M_y ? null : bar.Connectivity[0].M_y_release,
                MotionZ = bar.Connectivity[0].M_z ? null : bar.Connectivity[0].M_z_release,
                RotationX = bar.Connectivity[0].R_x ? null : bar.Connectivity[0].R_x_release,
                RotationY = bar.Connectivity[0].R_y ? null : bar.Connectivity[0].R_y_release,
                RotationZ = bar.Connectivity[0].R_z ? null : bar.Connectivity[0].R_z_release,
            };

            return endCondition;
        }

        public IEndCondition GetEndEndCondition()
        {
            // Same mapping as the start condition but from Connectivity[1], so the record needs at
            // least two entries.
            EndCondition endCondition = new EndCondition()
            {
                MotionX = bar.Connectivity[1].M_x ? null : bar.Connectivity[1].M_x_release,
                MotionY = bar.Connectivity[1].M_y ? null : bar.Connectivity[1].M_y_release,
                MotionZ = bar.Connectivity[1].M_z ? null : bar.Connectivity[1].M_z_release,
                RotationX = bar.Connectivity[1].R_x ? null : bar.Connectivity[1].R_x_release,
                RotationY = bar.Connectivity[1].R_y ? null : bar.Connectivity[1].R_y_release,
                RotationZ = bar.Connectivity[1].R_z ? null : bar.Connectivity[1].R_z_release,
            };

            return endCondition;
        }

        public bool IsTruss()
        {
            // Truss behaviour is detected only by the presence of this element.
            return bar.Truss_behaviour != null;
        }

        public IList<ITrussPlasticLimit> GetCompressionLimits()
        {
            // Non-truss bars get an empty list rather than null.
            if(bar.Truss_behaviour == null)
            {
                return new List<ITrussPlasticLimit>();
            }

            return GetLimits(bar.Truss_behaviour.Compression);
        }

        public IList<ITrussPlasticLimit> GetTensionLimits()
        {
            if(bar.Truss_behaviour == null)
            {
                return new List<ITrussPlasticLimit>();
            }

            return GetLimits(bar.Truss_behaviour.Tension);
        }

        public IList<ITrussPlasticLimit> GetLimits(Simple_truss_behaviour_type limits)
        {
            IList<ITrussPlasticLimit> results = new List<ITrussPlasticLimit>();

            // GetLimits is public, so it repeats the truss check: a direct call on a non-truss bar
            // returns an empty list whatever argument it receives.
            if(!IsTruss())
            {
                return results;
            }

            // With neither a plastic nor a brittle definition, no limits are produced.
            if(limits.Plastic == null && limits.Brittle == null)
            {
                return results;
            }

            // The plastic force wins when present, and the brittle force is the fallback; despite
            // the name, tension values also pass through here. For example, plastic absent and
            // brittle 50 gives 50.
            double compressionLimit = limits.Plastic?.Limit_force.Value ?? limits.Brittle.Limit_force.Value;

            results = new List<ITrussPlasticLimit>()
            {
                new TrussPlasticLimit()
                {
                    // Quasi-permanent always gets zero, and the six other types get the limit. For
                    // example, a limit of 120 yields seven entries: one at 0 and six at 120.
                    LoadCombinationType = LoadCombinationType.QuasiPermanent,
                    PlasticLimit = 0,
                },
                new TrussPlasticLimit()
                {
                    LoadCombinationType = LoadCombinationType.Characteristic,
                    PlasticLimit = compressionLimit,
                },
                new TrussPlasticLimit()
                {
                    LoadCombinationType = LoadCombinationType.Frequent,
                    PlasticLimit = compressionLimit,
                },
                new TrussPlasticLimit()
                {
                    LoadCombinationType = LoadCombinationType.Unknown,
                    PlasticLimit = compressionLimit,
                },
                new TrussPlasticLimit()
                {
                    LoadCombinationType = LoadCombinationType.Accident,
                    PlasticLimit = compressionLimit,
                },
                new TrussPlasticLimit()
                {
                    LoadCombinationType = LoadCombinationType.AccidentSeismic,
                    PlasticLimit = compressionLimit,
                },
                new TrussPlasticLimit()
                {
                    LoadCombinationType = LoadCombinationType.Ultimate,
                    PlasticLimit = compressionLimit,
                },
            };

            // A new list is built on every call, so callers may modify it without affecting later
            // results.
            return results;
        }
    }
}
