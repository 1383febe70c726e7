/*
 * Adapts one StruXML bar record to IBarInformation by reading its identity, geometry, section
 * references, end releases and truss force limits on demand. Most accessors go through GetBarPart,
 * so they describe only the first bar part, while GetMarkGuid, GetName, the element type and the
 * truss force fields come from the bar itself. The class keeps no state beyond the wrapped bar, so
 * methods can be called in any order and each call builds new result objects. Truss limits come
 * from a scalar force, brittle and plastic lists, and a fallback, with later sources replacing
 * earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.EndConditions;
using Domain.DataTransferObject.Stiffness;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.Mark.Bars.Truss;
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars
{
    public class BarMarkInformationStruXML : IBarInformation
    {
        /// <summary>
        /// Stored without a null check, so a null bar surfaces as a NullReferenceException on the
        /// first accessor call rather than in the constructor.
        /// </summary>
        private readonly Bar_type bar;

        public BarMarkInformationStruXML(Bar_type bar)
        {
            this.bar = bar;
        }

        public Guid GetElementGuid()
        {
            // The element GUID comes from the first bar part, unlike GetMarkGuid which reads the
            // bar, and Guid parsing throws if the stored string is null or malformed.
            return new Guid(GetBarPart().Guid);
        }

        public Guid GetMarkGuid()
        {
            return new Guid(bar.Guid);
        }

        public string GetName()
        {
            return bar.Name;
        }

        public ElementType GetElementType()
        {
            // Unrecognised bar types map to ElementType.Unknown rather than throwing.
            switch (bar.Type)
            {
                case Beamtype.Beam:
                    return ElementType.Beam;
                case Beamtype.Column:
                    return ElementType.Column;
                case Beamtype.Truss:
                    return ElementType.Truss;
                default:
                    return ElementType.Unknown;
            }
        }

        public Point3D GetStartPoint()
        {
            // First throws InvalidOperationException when the edge has no points.
            var firstPoint = GetEdge().Point.First();
            return new Point3D(firstPoint.X, firstPoint.Y, firstPoint.Z);
        }

        public Point3D GetLocalX()
        {
            // Only the first and last edge points feed the axis, so any intermediate points have
            // no effect on its direction.
            var lastPoint = GetEdge().Point.Last();
            var buffer = new Point3D(lastPoint.X, lastPoint.Y, lastPoint.Z);
            return new Point3D(GetStartPoint(), buffer).ConvertToUnitVector();
        }

        public Point3D GetLocalY()
        {
            // Local Y is copied as stored, with no normalisation and no check against local X.
            var localPoint3d= GetBarPart().Localy;
            return new Point3D(localPoint3d.X, localPoint3d.Y, localPoint3d.Z);
        }

        public Point3D GetPointOnPlane()
        {
            return GetStartPoint();
        }

        public Edge_type GetEdge()
        {
            return GetBarPart().Curve;
        }

        public Bar_part_type GetBarPart()
        {
            // First throws when the bar has no parts, and any parts after the first are ignored by
            // every accessor that goes through this method.
            return bar.Bar_part.First();
        }
   
        public Eccentricity_type GetEccentricity()
        {
            return GetBarPart().Eccentricity;
        }
        public string GetComplexSection()
        {
            return GetBarPart().Complex_section;
        }

        public string GetComplexComposite()
        {
            return GetBarPart().Complex_composite;
        }

        public IEndCondition GetStartEndCondition()
        {
            var barPart = GetBarPart(); 
            // A false flag takes the release value and a true flag gives null: M_x false with
            // M_x_release 5 yields MotionX 5, while M_x true yields null whatever the release
            // value. An empty connectivity list gives a default EndCondition.
            if (barPart.Connectivity.Any() ==false) return new EndCondition();

            return new EndCondition()
            {
                MotionX = !barPart.Connectivity[0].M_x ? barPart.Connectivity[0].M_x_release : (double?)null,
                MotionY = !barPart.Connectivity[0].M_y ? barPart.Connectivity[0].M_y_release : (double?)null,
                MotionZ = !barPart.Connectivity[0].M_z ? barPart.Connectivity[0].M_z_release : (double?)null,
                RotationX = !barPart.Connectivity[0].R_x ? barPart.Connectivity[0].R_x_release : (double?)null,
                RotationY = !barPart.Connectivity[0].R_y ? barPart.Connectivity[0].R_y_release : (double?)null,
                RotationZ = !barPart.Connectivity[0].R_z ? barPart.Connectivity[0].R_z_release : (double?)null,
            };
        }

        public IEndCondition GetEndEndCondition()
        {
            var barPart = GetBarPart(); 
            // The end condition reads index 1, or index 0 when a single entry serves both ends.
            if (barPart.Connectivity.Any() == false) return new EndCondition();
            // Entries after the second are never read, so both ends use only the first two
            // entries.
            var endIndex = barPart.Connectivity.Count() > 1 ? 1 : 0;

            return new EndCondition()
            {
                MotionX = !barPart.Connectivity[endIndex].M_x ? barPart.Connectivity[endIndex].M_x_release : (double?)null,
                MotionY = !barPart.Connectivity[endIndex].M_y ? barPart.Connectivity[endIndex].M_y_release : (double?)null,
                MotionZ = !barPart.Connectivity[endIndex].M_z ? barPart.Connectivity[endIndex].M_z_release : (double?)null,
                RotationX = !barPart.Connectivity[endIndex].R_x ? barPart.Connectivity[endIndex].R_x_release : (double?)null,
                RotationY = !barPart.Connectivity[endIndex].R_y ? barPart.Connectivity[endIndex].R_y_release : (double?)null,
                RotationZ = !barPart.Connectivity[endIndex].R_z ? barPart.Connectivity[endIndex].R_z_release : (double?)null,
            };
            
        }

        public IList<ITrussPlasticLimit> GetCompressionLimits()
        {
            var limits = new List<ITrussPlasticLimit>();
            // Non-truss bars get an empty list, not the double.MaxValue fallback used below.
            if (GetElementType() != ElementType.Truss)
            {
                return limits;
            }

            // Later sources overwrite earlier ones, so plastic beats brittle, which beats
            // Maxforce. Because Convert returns an empty list for an empty input, a specified but
            // empty list also discards the Maxforce result, and then the fallback applies.
            if (bar.Maxforce.HasValue)
            {
                limits = PlasticLimitSingleForceConvert(bar.Maxforce.Value);
            }

            if (bar.Truss_behaviour.Compression.BrittleSpecified)
            {
                limits = Convert(bar.Truss_behaviour.Compression.Brittle);
            }

            if (bar.Truss_behaviour.Compression.PlasticSpecified)
            {
                limits = Convert(bar.Truss_behaviour.Compression.Plastic);
            }

            // Reached with an empty list only when no source was set or the last one set was
            // empty, and then every combination except quasi-permanent gets double.MaxValue.
            if (limits.Any() == false)
            {
                limits = PlasticLimitSingleForceConvert(double.MaxValue);
            }

            return limits;
        }

        public IList<ITrussPlasticLimit> GetTensionLimits()
        {
            var limits = new List<ITrussPlasticLimit>();
            if (GetElementType() != ElementType.Truss)
            {
                return limits;
            }

            // Tension reads bar.Tension where compression reads bar.Maxforce, and the same
            // precedence and fallback apply.
            if (bar.Tension.HasValue)
            {
                limits = PlasticLimitSingleForceConvert(bar.Tension.Value);
            }
            if (bar.Truss_behaviour.Tension.BrittleSpecified)
            {
                limits = Convert(bar.Truss_behaviour.Tension.Brittle);
            }
            
            if (bar.Truss_behaviour.Tension.PlasticSpecified)
            {
                limits = Convert(bar.Truss_behaviour.Tension.Plastic);
            }
            if (limits.Any() == false)
            {
                limits = PlasticLimitSingleForceConvert(double.MaxValue);
            }
            return limits;
        }

        /// <summary>
        /// If element is truss and has no limits then that means that element is perfectly elastic. This functions just converts single max force as limit in every load combination.
        /// </summary>
        private static List<ITrussPlasticLimit> PlasticLimitSingleForceConvert(double maxForce)
        {
            // Produces the same seven combinations as Convert, with the quasi-permanent one fixed at zero and
            // every other combination set to maxForce.
            var limits = new List<ITrussPlasticLimit>();
            // The quasi-permanent limit is fixed at zero whatever maxForce is, so even the
            // fallback gives it no capacity.
            limits.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.QuasiPermanent,
                PlasticLimit = 0,
            });
            limits.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Characteristic,
                PlasticLimit = maxForce,
            });
            limits.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Frequent,
                PlasticLimit = maxForce,
            });
            limits.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Unknown,
                PlasticLimit = maxForce,
            });
            limits.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Accident,
                PlasticLimit = maxForce,
            });
            limits.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Ultimate,
                PlasticLimit = maxForce,
            });
            // Here AccidentSeismic comes last, after Ultimate, while Convert adds it before
            // Ultimate, so consumers must match on LoadCombinationType rather than list position.
            limits.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.AccidentSeismic,
                PlasticLimit = maxForce,
            });

            return limits;
        }

        /// <summary>
        /// Load combinations and there limits
        /// </summary>
        private static List<ITrussPlasticLimit> Convert(IList<Truss_limit_type> limits)
        {
            var data = new List<ITrussPlasticLimit>();
            // An empty input returns an empty list, which the callers turn into the fallback. A
            // non-empty list must hold at least nine entries, because index 8 is read below and a
            // shorter list throws.
            if (limits.Any() == false)
            {
                return data;
            }
            data.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.QuasiPermanent,
                PlasticLimit = 0,
            });
            // Characteristic, Frequent and Unknown all take the smallest of entries 0, 4 and 8:
            // for values 10, 20, 30, 40, 15, 25, 35, 45, 12 this gives min(10, 15, 12) = 10.
            data.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Characteristic,
                PlasticLimit = Math.Min(Math.Min(limits[0].Value, limits[4].Value), limits[8].Value),
            });
            data.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Frequent,
                PlasticLimit = Math.Min(Math.Min(limits[0].Value, limits[4].Value), limits[8].Value),
            });
            data.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Unknown,
                PlasticLimit = Math.Min(Math.Min(limits[0].Value, limits[4].Value), limits[8].Value),
            });
            // Accident and AccidentSeismic share the smaller of entries 1 and 5, which is min(20,
            // 25) = 20 for the example values.
            data.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Accident,
                PlasticLimit = Math.Min(limits[1].Value, limits[5].Value),
            });
            data.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.AccidentSeismic,
                PlasticLimit = Math.Min(limits[1].Value, limits[5].Value),
            });
            // Ultimate takes the smaller of entries 3 and 7, which is min(40, 45) = 40 for the
            // example values.
            data.Add(new TrussPlasticLimit()
            {
                LoadCombinationType = LoadCombinationType.Ultimate,
                PlasticLimit = Math.Min(limits[3].Value, limits[7].Value),
            });
            return data;
        }
    }
}
