/*
 * Holds the internal force and moment results along one line of an element for one load
 * combination. LineResults stores them as consecutive triples of start, middle and end points, and
 * the middle point carries one constant value for the whole segment. Walking these triples drives
 * the conversion to 3D line loads and to dimension distributions, the whole-line totals and first
 * moments, and the cutting of a sub-range into a new result, which can be mirrored. Windowed
 * integrals call LineResultFunction for each pair of neighbouring points, and the section checks
 * feed both windowed totals into the matching LineResultFunction formula. GetForceType turns the
 * chosen component into a list indexed the same way as LineResults, and every integral depends on
 * that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.FEMResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.FEMResult.Functions;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;

namespace Domain.Models.Dimension.FEMResult
{
    public class FEMResult : IFEMResult, IDto<FEMResultDto>
    {
        public Guid Guid { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Expected to hold a multiple of three entries in ascending placement order. The
        /// triple-walking methods read x-1 and x+1 around each middle point and go out of range
        /// otherwise.
        /// </summary>
        public IList<ILineResult> LineResults { get; set; } = new List<ILineResult>();

        public FEMResult()
        {
        }

        /// <summary>
        /// Rebuilds each line result from its DTO as a new LineResult, whose constructor also
        /// builds new Force objects, so this result does not share vectors with the DTO.
        /// </summary>
        public FEMResult(FEMResultDto dto)
        {
            Guid = dto.Guid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            ElementGuid = dto.ElementGuid;
            LineIndex = dto.LineIndex;
            Length = dto.Length;
            MovingLocal = dto.MovingLocal;
            LineResults = new List<ILineResult>(dto.LineResults.Select(lineResultDto => new LineResult(lineResultDto)).ToList());
        }

        public Guid LoadCombinationGuid { get; set; }

        public Guid ElementGuid { get; set; }

        public int LineIndex { get; set; }

        public double Length { get; set; }

        public bool MovingLocal { get; set; }

        /// <summary>
        /// Converts each segment triple into uniform line loads placed on the given 3D line, with
        /// one load per force or moment component whose magnitude exceeds 0.00001. The local axes
        /// come from the quaternion: X maps to the left vector, Y to up and Z to forward, and
        /// moments use the same axes with LoadType.Moment.
        /// </summary>
        public List<ILineLoad3D> ToLineLoads(Line3D line, Quaternion quaternion)
        {
            var lineLoads = new List<ILineLoad3D>();
            var left = quaternion.GetLeftVector();
            var up = quaternion.GetUpVector();
            var forward = quaternion.GetForwardVector();
            // Steps over middle points only: with six entries x takes 1 and 4, which reads
            // segments 0–2 and 3–5.
            for (var x = 1; x < LineResults.Count; x += 3)
            {
                var lineResult = LineResults[x];
                // Line3D.GetPointOnLine turns placements into points; the start and end come from
                // the neighbouring entries, and the value comes from the middle one.
                var from = line.GetPointOnLine(LineResults[x - 1].Placement);
                var to = line.GetPointOnLine(LineResults[x + 1].Placement);

                var force = lineResult.Force;
                // A component within the tolerance produces no load, so an all-zero segment adds
                // nothing; start and end values are equal because the segment value is constant.
                if (Math.Abs(force.X) > 0.00001)
                {
                    lineLoads.Add(new LineLoad3D()
                    {
                        AssignedToElementGuid = ElementGuid,
                        Direction = left,
                        Start = from,
                        End = to,
                        StartValue = lineResult.Force.X,
                        EndValue = lineResult.Force.X,
                        LoadCaseGuid = LoadCombinationGuid,
                        LoadType = LoadType.Force
                    });
                }

                if (Math.Abs(force.Y) > 0.00001)
                {
                    lineLoads.Add(new LineLoad3D()
                    {
                        AssignedToElementGuid = ElementGuid,
                        Direction = up,
                        Start = from,
                        End = to,
                        StartValue = lineResult.Force.Y,
                        EndValue = lineResult.Force.Y,
                        LoadCaseGuid = LoadCombinationGuid,
                        LoadType = LoadType.Force
                    });
                }

                if (Math.Abs(force.Z) > 0.00001)
                {
                    lineLoads.Add(new LineLoad3D()
                    {
                        AssignedToElementGuid = ElementGuid,
                        Direction = forward,
                        Start = from,
                        End = to,
                        StartValue = lineResult.Force.Z,
                        EndValue = lineResult.Force.Z,
                        LoadCaseGuid = LoadCombinationGuid,
                        LoadType = LoadType.Force
                    });
                }

                var moment = lineResult.Moment;
                if (Math.Abs(moment.X) > 0.00001)
                {
                    lineLoads.Add(new LineLoad3D()
                    {
                        AssignedToElementGuid = ElementGuid,
                        Direction = left,
                        Start = from,
                        End = to,
                        StartValue = lineResult.Moment.X,
                        EndValue = lineResult.Moment.X,
                        LoadCaseGuid = LoadCombinationGuid,
                        LoadType = LoadType.Moment
                    });
                }

                if (Math.Abs(moment.Y) > 0.00001)
                {
                    lineLoads.Add(new LineLoad3D()
                    {
                        AssignedToElementGuid = ElementGuid,
                        Direction = up,
                        Start = from,
                        End = to,
                        StartValue = lineResult.Moment.Y,
                        EndValue = lineResult.Moment.Y,
                        LoadCaseGuid = LoadCombinationGuid,
                        LoadType = LoadType.Moment
                    });
                }

                if (Math.Abs(moment.Z) > 0.00001)
                {
                    lineLoads.Add(new LineLoad3D()
                    {
                        AssignedToElementGuid = ElementGuid,
                        Direction = forward,
                        Start = from,
                        End = to,
                        StartValue = lineResult.Moment.Z,
                        EndValue = lineResult.Moment.Z,
                        LoadCaseGuid = LoadCombinationGuid,
                        LoadType = LoadType.Moment
                    });
                }
            }

            return lineLoads;
        }

        /// <summary>
        /// Returns the chosen component for every entry, in LineResults order. Unlike GetForceType,
        /// it returns an empty list when LineResults is null. An unknown ForceType throws.
        /// </summary>
        public IEnumerable<double> GetForceValues(ForceType forceType)
        {
            if (LineResults == null)
            {
                return new List<double>();
            }

            switch (forceType)
            {
                case ForceType.ForceX:
                    return LineResults.Select(x => x.Force.X).ToList();
                case ForceType.ForceY:
                    return LineResults.Select(x => x.Force.Y).ToList();
                case ForceType.ForceZ:
                    return LineResults.Select(x => x.Force.Z).ToList();
                case ForceType.MomentX:
                    return LineResults.Select(x => x.Moment.X).ToList();
                case ForceType.MomentY:
                    return LineResults.Select(x => x.Moment.Y).ToList();
                case ForceType.MomentZ:
                    return LineResults.Select(x => x.Moment.Z).ToList();
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        /// <summary>
        /// Finds the largest magnitude among values whose sign is allowed: positives count only
        /// when tension is allowed, and negatives only when compression is. For values {3, -5},
        /// tension only gives 3, both give 5 and neither gives 0. An empty list also gives 0.
        /// </summary>
        public double AbsMax(ForceType forceType, bool isTensionAllowed, bool isCompressionAllowed)
        {
            var absMax = 0.0;
            foreach (var lineResult in GetForceType(forceType))
            {
                absMax = GetAbsMax(isTensionAllowed, isCompressionAllowed, lineResult, absMax);
            }

            return absMax;
        }

        /// <summary>
        /// Total over the whole line: the sum of each segment's middle value times its length. For
        /// segments 0–2 at 4 and 2–3 at -1, the total is 4·2 + (-1)·1 = 7.
        /// </summary>
        public double Resultant(ForceType forceType)
        {
            var femResults = GetForceType(forceType);
            var resultant = 0.0;
            for (var i = 0; i < LineResults.Count; i += 3)
            {
                resultant += femResults[i + 1] * (LineResults[i + 2].Placement - LineResults[i].Placement);
            }

            return resultant;
        }

        /// <summary>
        /// Average per unit length over the window x1 to x2. It sums LineResultFunction.Resultant
        /// over every pair of neighbouring points, adds the extra end forces and divides by x2 -
        /// x1. It returns 0 early only when the window is narrower than 0.0001 and both extra
        /// forces are negligible.
        /// </summary>
        public double Resultant(ForceType forceType, double x1, double x2, double addForceLeft = 0.0,
            double addForceRight = 0.0)
        {
            var distance = x2 - x1;
            if (distance < 0.0001 && Math.Abs(addForceLeft) < 0.0001 && Math.Abs(addForceRight) < 0.0001)
            {
                return 0.0;
            }

            var femResults = GetForceType(forceType);
            var resultant = 0.0;
            // The pairs also span the boundary from one triple's end to the next triple's start,
            // not only the points inside a triple.
            for (var i = 0; i < LineResults.Count - 1; i++)
            {
                resultant += LineResultFunction.Resultant(LineResults[i].Placement, LineResults[i + 1].Placement,
                    femResults[i], femResults[i + 1], x1, x2);
            }

            resultant += addForceLeft + addForceRight;

            resultant /= distance;
            return resultant;
        }

        /// <summary>
        /// Moment counterpart of the windowed Resultant, over y1 to y2. It sums
        /// LineResultFunction.ResultantMoment pairwise, then adds addForceRight times the full
        /// height plus both extra moments, and divides by the height. The early zero return checks
        /// the height and the two extra moments but not addForceRight.
        /// </summary>
        public double ResultantMoment(ForceType forceType, double y1, double y2, double addForceRight = 0.0,
            double addMomentLeft = 0.0, double addMomentRight = 0.0)
        {
            var resultant = 0.0;
            var height = y2 - y1;
            if (height < 0.0001 && Math.Abs(addMomentLeft) < 0.0001 && Math.Abs(addMomentRight) < 0.0001)
            {
                return 0.0;
            }

            var femResults = GetForceType(forceType);
            for (var i = 0; i < LineResults.Count - 1; i++)
            {
                resultant += LineResultFunction.ResultantMoment(LineResults[i].Placement, LineResults[i + 1].Placement,
                    femResults[i], femResults[i + 1], y1, y2);
            }

            resultant += addForceRight * height + addMomentLeft + addMomentRight;

            resultant /= height;
            return resultant;
        }

        /// <summary>
        /// First moment about placement 0 over the whole line: each segment's value times its
        /// length times the position of its midpoint. A segment 2–4 with value 1 gives 1·2·(1 + 2)
        /// = 6.
        /// </summary>
        public double ResultantMoment(ForceType forceType)
        {
            var femResults = GetForceType(forceType);
            var resultant = 0.0;
            for (var i = 0; i < LineResults.Count; i += 3)
            {
                resultant += femResults[i + 1] * (LineResults[i + 2].Placement - LineResults[i].Placement) *
                             ((LineResults[i + 2].Placement - LineResults[i].Placement) / 2.0 + LineResults[i].Placement);
            }

            return resultant;
        }

        /// <summary>
        /// The trapeze, elastic, plastic and eccentricity methods each compute the windowed
        /// Resultant and ResultantMoment over y1 to y2 and pass both, with the bounds, to the
        /// matching LineResultFunction formula. addForceLeft reaches only Resultant, while
        /// addForceRight reaches both.
        /// </summary>
        public double TrapezeLeft(ForceType forceType, double y1, double y2, double addForceLeft = 0.0,
            double addForceRight = 0.0, double addMomentLeft = 0.0, double addMomentRight = 0.0)
        {
            return LineResultFunction.Trapeze1(Resultant(forceType, y1, y2, addForceLeft, addForceRight),
                ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight), y1, y2);
        }

        public double TrapezeRight(ForceType forceType, double y1, double y2, double addForceLeft = 0.0,
            double addForceRight = 0.0, double addMomentLeft = 0.0, double addMomentRight = 0.0)
        {
            return LineResultFunction.Trapeze2(Resultant(forceType, y1, y2, addForceLeft, addForceRight),
                ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight), y1, y2);
        }

        public double ElasticLeft(ForceType forceType, double y1, double y2, double addForceLeft = 0.0,
            double addForceRight = 0.0, double addMomentLeft = 0.0, double addMomentRight = 0.0)
        {
            return LineResultFunction.Elastic1(Resultant(forceType, y1, y2, addForceLeft, addForceRight),
                ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight), y1, y2);
        }

        public double ElasticRight(ForceType forceType, double y1, double y2, double addForceLeft = 0.0,
            double addForceRight = 0.0, double addMomentLeft = 0.0, double addMomentRight = 0.0)
        {
            return LineResultFunction.Elastic2(Resultant(forceType, y1, y2, addForceLeft, addForceRight),
                ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight), y1, y2);
        }

        public double Plastic(ForceType forceType, double y1, double y2, double addForceLeft = 0.0,
            double addForceRight = 0.0, double addMomentLeft = 0.0, double addMomentRight = 0.0)
        {
            return LineResultFunction.Plastic(Resultant(forceType, y1, y2, addForceLeft, addForceRight),
                ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight), y1, y2);
        }

        /// <summary>
        /// Each of these section methods recomputes GetForceType and both window sums on every
        /// call; no totals are cached between them.
        /// </summary>
        public double Eccentricity(ForceType forceType, double y1, double y2, double addForceLeft = 0.0,
            double addForceRight = 0.0, double addMomentLeft = 0.0, double addMomentRight = 0.0)
        {
            return LineResultFunction.Eccentricity(Resultant(forceType, y1, y2, addForceLeft, addForceRight),
                ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight), y1, y2);
        }

        /// <summary>
        /// Reports whether the component changes sign inside y1 to y2. It returns true only when
        /// one point in the range exceeds 0.001 and another is below -0.001. Points are selected by
        /// placement, inclusive at both bounds, from the first entry up to but not including the
        /// last.
        /// </summary>
        public bool PosNeg(ForceType forceType, double y1, double y2)
        {
            var forceValue = GetForceType(forceType);
            var isPositive = false;
            var isNegative = false;
            for (var i = 0; i < LineResults.Count - 1; i++)
            {
                if (LineResults[i].Placement >= y1 && LineResults[i].Placement <= y2)
                {
                    if (forceValue[i] > 0.001)
                    {
                        isPositive = true;
                    }

                    if (forceValue[i] < -0.001)
                    {
                        isNegative = true;
                    }
                }
            }

            if (isPositive && isNegative)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Cuts the range start to end out of this result into a new one with a fresh Guid and the
        /// same element, line and combination. Placements are rebased so the cut starts at 0. With
        /// oppositeDirection, the range is measured from the far end and the points are reversed.
        /// If nothing lies in the range, the new result has no line results and Length stays end -
        /// start; otherwise Length is the last placement.
        /// </summary>
        public IFEMResult FEMResultToFEMResultByElement(double start, double end, bool oppositeDirection)
        {
            var intermediateFemResult = new FEMResult()
            {
                Guid = Guid.NewGuid(),
                ElementGuid = ElementGuid,
                Length = end - start,
                LineIndex = LineIndex,
                LoadCombinationGuid = LoadCombinationGuid,
                MovingLocal = MovingLocal
            };

            if (!oppositeDirection)
            {
                var lineResults = ExtractLineResultsInWindow(start, end);
                if (lineResults.Count == 0)
                {
                    return intermediateFemResult;
                }

                // The entries are fresh copies from ExtractLineResultsInWindow, so shifting their
                // placements leaves this result untouched.
                foreach (var lineResult in lineResults)
                {
                    lineResult.Placement -= start;
                    intermediateFemResult.LineResults.Add(lineResult);
                }

                intermediateFemResult.Length =
                    intermediateFemResult.LineResults[intermediateFemResult.LineResults.Count - 1].Placement;
            }
            else
            {
                // Mirrors the window: with Length 10, start 2 and end 5, it reads placements 5 to
                // 8.
                var lineResults = ExtractLineResultsInWindow(this.Length - end, this.Length - start);
                if (lineResults.Count == 0)
                {
                    return intermediateFemResult;
                }

                for (var i = lineResults.Count - 1; i >= 0; i--)
                {
                    var lineResult = lineResults[i];
                    // Maps onto the reversed axis: placement 8 becomes 10 - 8 - 2 = 0 and 5
                    // becomes 3. Walking backwards keeps the placements ascending.
                    lineResult.Placement = this.Length - lineResult.Placement - start;
                    intermediateFemResult.LineResults.Add(lineResult);
                }

                intermediateFemResult.Length =
                    intermediateFemResult.LineResults[intermediateFemResult.LineResults.Count - 1].Placement;
            }

            return intermediateFemResult;
        }

        /// <summary>
        /// Clips each triple to the window start to end and returns new triples built from copies
        /// of the middle entry, so each keeps its segment's value. It relies on ascending triples:
        /// it skips triples that end before start and stops at the first that begins at or past
        /// end, with a 0.000001 allowance. A segment 0–4 with window 1–3 gives placements 1, 2 and
        /// 3. Integer division ignores any entries after the last full triple.
        /// </summary>
        private List<ILineResult> ExtractLineResultsInWindow(double start, double end)
        {
            var results = new List<ILineResult>();
            for (var i = 0; i < LineResults.Count / 3; i++)
            {
                if (LineResults[3 * i + 2].Placement < start)
                {
                    continue;
                }

                if (end < LineResults[3 * i].Placement + 0.000001)
                {
                    break;
                }

                var from = LineResults[3 * i + 1].DeepCopy();
                // The clipped bounds are floored at 0, so a negative window start never produces
                // negative placements.
                from.Placement = Math.Max(0.0, Math.Max(start, LineResults[3 * i].Placement));

                var to = LineResults[3 * i + 1].DeepCopy();
                to.Placement = Math.Max(0.0, Math.Min(end, LineResults[3 * i + 2].Placement));

                var middle = LineResults[3 * i + 1].DeepCopy();
                middle.Placement = ((to.Placement - from.Placement) / 2.0) + from.Placement;

                // Drops slivers no wider than 0.0001, such as a segment that only touches the
                // window edge.
                if (to.Placement - from.Placement > 0.0001)
                {
                    results.Add(from);
                    results.Add(middle);
                    results.Add(to);
                }
            }

            return results;
        }

        public LoadDirections GetLoadDirections()
        {
            return new LoadDirections(this);
        }

        /// <summary>
        /// Every entry must be a LineResult; any other ILineResult implementation makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public FEMResultDto ConvertToDto()
        {
            return new FEMResultDto()
            {
                Guid = Guid,
                LoadCombinationGuid = LoadCombinationGuid,
                ElementGuid = ElementGuid,
                LineIndex = LineIndex,
                LineResults = LineResults.Select(lineDistribution => ((LineResult) lineDistribution).ConvertToDto()).ToList(),
                Length = Length,
                MovingLocal = MovingLocal
            };
        }

        /// <summary>
        /// A value of exactly 0 passes neither sign test, so it never raises the running maximum.
        /// </summary>
        private static double GetAbsMax(bool isTensionAllowed, bool isCompressionAllowed, double lineResult,
            double absMax)
        {
            if (lineResult > 0d & isTensionAllowed)
            {
                absMax = Math.Max(absMax, Math.Abs(lineResult));
            }

            if (lineResult < 0d & isCompressionAllowed)
            {
                absMax = Math.Max(absMax, Math.Abs(lineResult));
            }

            return absMax;
        }

        /// <summary>
        /// Projects the chosen component into a fresh list whose index i matches LineResults[i],
        /// which the integrals index directly. An unknown ForceType throws, and unlike
        /// GetForceValues a null list is not guarded.
        /// </summary>
        private IList<double> GetForceType(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return LineResults.Select(x => x.Force.X).ToList();
                case ForceType.ForceY:
                    return LineResults.Select(x => x.Force.Y).ToList();
                case ForceType.ForceZ:
                    return LineResults.Select(x => x.Force.Z).ToList();
                case ForceType.MomentX:
                    return LineResults.Select(x => x.Moment.X).ToList();
                case ForceType.MomentY:
                    return LineResults.Select(x => x.Moment.Y).ToList();
                case ForceType.MomentZ:
                    return LineResults.Select(x => x.Moment.Z).ToList();
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        /// <summary>
        /// Rotates every line result in place and returns this same object, so any holder of it
        /// sees the change; call DeepCopy first to keep the original.
        /// </summary>
        public IFEMResult Rotate(Quaternion quaternion)
        {
            foreach (var lineResult in LineResults)
            {
                lineResult.Rotate(quaternion);
            }

            return this;
        }

        /// <summary>
        /// Copies the line results through the list DeepCopy extension and keeps the same Guid,
        /// whereas the sliced result from FEMResultToFEMResultByElement gets a new one.
        /// </summary>
        public IFEMResult DeepCopy()
        {
            return new FEMResult()
            {
                Guid = Guid,
                LoadCombinationGuid = LoadCombinationGuid,
                ElementGuid = ElementGuid,
                LineIndex = LineIndex,
                Length = Length,
                LineResults = LineResults.DeepCopy(),
                MovingLocal = MovingLocal
            };
        }

        /// <summary>
        /// Builds a DimensionResult with the same triple walk as ToLineLoads, but on placements
        /// along the line instead of 3D points. Each component above 0.00001 becomes a constant
        /// LineDistribution from segment start to end in the matching X, Y or Z list.
        /// </summary>
        public IDimensionResult ToDimensionResult()
        {
            var dimensionResult = new DimensionResult.DimensionResult()
            {
                ElementGuid = ElementGuid,
                Length = Length,
                LineIndex = LineIndex,
                LoadCombinationGuid = LoadCombinationGuid,
                MovingLocal = MovingLocal,
                ForceDistribution = new ForceDistribution(),
                MomentDistribution = new ForceDistribution(),
            };
            for (var i = 1; i < LineResults.Count; i += 3)
            {
                var lineResult = LineResults[i];
                var from = LineResults[i - 1].Placement;
                var to = LineResults[i + 1].Placement;

                var force = lineResult.Force;
                if (Math.Abs(force.X) > 0.00001)
                {
                    dimensionResult.ForceDistribution.X.Add(new LineDistribution(from, force.X, to, force.X));
                }

                if (Math.Abs(force.Y) > 0.00001)
                {
                    dimensionResult.ForceDistribution.Y.Add(new LineDistribution(from, force.Y, to, force.Y));
                }

                if (Math.Abs(force.Z) > 0.00001)
                {
                    dimensionResult.ForceDistribution.Z.Add(new LineDistribution(from, force.Z, to, force.Z));
                }

                var moment = lineResult.Moment;
                if (Math.Abs(moment.X) > 0.00001)
                {
                    dimensionResult.MomentDistribution.X.Add(new LineDistribution(from, moment.X, to, moment.X));
                }

                if (Math.Abs(moment.Y) > 0.00001)
                {
                    dimensionResult.MomentDistribution.Y.Add(new LineDistribution(from, moment.Y, to, moment.Y));
                }

                if (Math.Abs(moment.Z) > 0.00001)
                {
                    dimensionResult.MomentDistribution.Z.Add(new LineDistribution(from, moment.Z, to, moment.Z));
                }
            }

            return dimensionResult;
        }

        /// <summary>
        /// MemberwiseClone shares the LineResults list and its entries with this object, so
        /// rotating either one affects both.
        /// </summary>
        public IFEMResult ShallowCopy()
        {
            return (IFEMResult) MemberwiseClone();
        }
    }
}
