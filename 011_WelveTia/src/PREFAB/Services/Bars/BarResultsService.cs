/*
 * Builds internal force and moment diagrams along a bar for every load combination that the
 * LoadCombinationRepository reports via GetAllCalculatedInFemDesign. GetCuttingForces first
 * collects one sorted set of placements along the bar, taken from a uniform grid plus load ends,
 * point loads and reactions across all combinations. It then runs CuttingForces once per
 * combination. CuttingForces either adjusts the stored bar result for point-load jumps, or
 * rebuilds the diagram by summing loads and reactions to the left of each placement. Loads come
 * from the repositories, merged per combination through IJoinLoads and deep-copied. Placements are
 * matched after rounding to six decimals throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Extensions;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Math.Comparer;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.UnitOfWork;

namespace PREFAB.Services.Bars
{
    public class BarResultsService : Results.IBarResultService
    {
        private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        internal readonly IJoinLoads JoinedLoads;
        private readonly IBarService barService;
        /// <summary>
        /// Number of equal steps the bar length is split into for the uniform grid in
        /// CalculateLoadCombinationIntervals.
        /// </summary>
        private double divisions = 100.0;

        public BarResultsService(Domain.UnitOfWork.IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IJoinLoads joinedLoads, IBarService barService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            JoinedLoads = joinedLoads;
            this.barService = barService;
        }

        /// <summary>
        /// Changes the grid count before GetCuttingForces is called, and returns this instance so
        /// the call can be chained.
        /// </summary>
        internal BarResultsService SetDivisions(double numberOfDivisions)
        {
            divisions = numberOfDivisions;
            return this;
        }

        /// <summary>
        /// The same placement list is shared by every combination, so all returned results are
        /// sampled at the same positions. A combination Guid that appears twice would make Add
        /// throw.
        /// </summary>
        public Dictionary<Guid, IFEMResult> GetCuttingForces(Guid elementGuid)
        {
            var joinedBarLocation = elementJoinedMarkService.GetBarElement(elementGuid);
            var placements = CalculateIntervals(joinedBarLocation);

            var dic = new Dictionary<Guid, IFEMResult>();
            var loadCombinationGuids = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x => x.Guid);
            foreach (var loadCombinationGuid in loadCombinationGuids)
                dic.Add(loadCombinationGuid, CuttingForces(joinedBarLocation, loadCombinationGuid, placements));
            return dic;
        }

        /// <summary>
        /// Walks the pairs by index over the first result's count, so the second must have at least
        /// as many entries. Returns false as soon as any force or moment pair gives a nonzero
        /// PercentDifference at tolerance 0.001.
        /// </summary>
        private bool CheckResult(IFEMResult first, IFEMResult second)
        {
            for (var i = 0; i < first.LineResults.Count; i++)
            {
                var f = first.LineResults[i];
                var s = second.LineResults[i];
                if (!s.Force.GetVector3D().PercentDifference(f.Force.GetVector3D(), 0.001).IsZero())
                    return false;
                if (!s.Moment.GetVector3D().PercentDifference(f.Moment.GetVector3D(), 0.001).IsZero())
                    return false;
            }

            return true;
        }

        private IFEMResult CuttingForces(IElementDefinition<IBarLocationMark> bar, Guid loadCombinationGuid, List<double> placements)
        {
            // The stored placements are read from the first calculated combination, not from
            // loadCombinationGuid. They are deduplicated with a comparer working to six decimals.
            var barPlacements = new HashSet<double>(new DoubleComparer(6));
            barPlacements.UnionWith(unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().First().Guid, bar.Element.Guid).First().LineResults.Select(x => x.Placement));

            var filterPlacements = barPlacements.ToList();
            var pointLoads = GetJoinedPointLoads(bar, loadCombinationGuid);
            var line = bar.GetBarLineSegment3D().Get3DLine();
            // Inverse of the element rotation, used below to bring global load vectors into the
            // bar's local frame.
            var rotation = bar.Element.Quaternion.DeepCopy().Inverse();

            // When the stored placements differ in count from the requested ones, the stored
            // result is tried first. The recursive call passes the stored placements, so it takes
            // the summation path below and serves as the reference for CheckResult.
            if (filterPlacements.Count != placements.Count)
            {
                var cuttingForces = CuttingForces(bar, loadCombinationGuid, filterPlacements);

                var result = unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(loadCombinationGuid, bar.Element.Guid).First().DeepCopy();
                var positions = new List<Point3D>();
                var doubles = new List<double>();

                foreach (var load in pointLoads)
                {
                    // The point load resultant is rotated into the local frame and its X component
                    // is negated, the same sign convention applied to summed forces below.
                    positions.Add(load.GetResultantVector().Rotate(rotation).ScaleByPoint(new Point3D(-1, +1, +1)));

                    doubles.Add(line.Get1DScalar(load.Placement));
                }

                // Padding both ends lets the loop take entries in pairs: an empty entry at
                // placement 0 first, and an entry at the last stored placement at the end.
                result.LineResults.Insert(0, new LineResult());
                result.LineResults.Add(new LineResult() { Placement = barPlacements.Last() });
                var newLineResults = new List<ILineResult>();
                var newLineResults3d = new List<ILineResult>();

                // Each pair is treated as the values just before and just after a placement. When
                // point loads sit at the first entry's placement, a copy with their summed force
                // is added. newLineResults uses the copy in place of that entry, while
                // newLineResults3d keeps both the original and the copy.
                for (var i = 0; i < result.LineResults.Count - 1; i += 2)
                {
                    var lineResult = result.LineResults[i];
                    var position = new Point3D();
                    for (var j = 0; j < positions.Count; j++)
                        if (Math.Abs(doubles[j] - lineResult.Placement) < 1e-6)
                            position.Add(positions[j]);
                    newLineResults3d.Add(lineResult);
                    if (!position.IsZero())
                    {
                        var lineResult2 = (ILineResult)lineResult.DeepCopy();
                        lineResult2.Force.Add(position);
                        newLineResults3d.Add(lineResult2);
                        newLineResults.Add(lineResult2);
                    }
                    else
                    {
                        newLineResults.Add(lineResult);
                    }

                    newLineResults.Add(result.LineResults[i + 1]);
                    newLineResults3d.Add(result.LineResults[i + 1]);
                }

                result.LineResults = newLineResults;
                // If the adjusted stored result disagrees with the summed reference, the variant
                // that keeps both entries is returned. Otherwise execution falls through and the
                // diagram is rebuilt by summation.
                if (!CheckResult(cuttingForces, result))
                {
                    result.LineResults = newLineResults3d;
                    return result;
                }
            }


            var results = unitOfWork.BarResultRepository.GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid).ToList();
            var lineLoads = GetJoinedLineLoads(bar, loadCombinationGuid);
            // Rounds the placements of this combination's stored line results to six decimals.
            unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(loadCombinationGuid, bar.Element.Guid).First().LineResults.ToList().ForEach(x => x.Placement = x.Placement.Round(6));
            var forces = new List<Forces3D>();
            var placements2 = new List<double>();
            // Each placement produces two entries. The first holds everything strictly left of the
            // placement; the second also includes point loads and reactions at it, so jumps appear
            // as two values at the same position.
            foreach (var placement in placements)
            {
                var forceLineLoads = new Point3D();
                var momentLineLoads = new Point3D();
                var point3D = line.GetPointOnLine(placement);

                // Only line loads whose nearer end lies left of the placement by more than 1e-5
                // take part. Each is clipped to the part from its start to min(placement, end).
                // For example, a load from 2 to 6 at placement 4 contributes only its part from 2
                // to 4, with its moment taken about the point at 4.
                foreach (var lineLoad in lineLoads.Where(x => Math.Min(line.GetPoint1D(x.Start), line.GetPoint1D(x.End)) < placement - Math.Pow(10, -5)))
                {
                    var end1 = line.GetPoint1D(lineLoad.Start);
                    var end2 = line.GetPoint1D(lineLoad.End);
                    var start = Math.Min(end1, end2);
                    var end = Math.Max(end1, end2);
                    var mapped = LineSegment1D.NewLineSegment().Point1(start).Point2(Math.Min(placement, end));
                    var loadOnSegment = lineLoad.DeepCopy().SelectPart(mapped.ProjectScalarsOnLine(line));
                    forceLineLoads.Add(loadOnSegment.GetResultantVector());
                    momentLineLoads.Add(loadOnSegment.GetMomentAroundPoint(point3D));
                }

                foreach (var load in pointLoads.Where(x => line.Get1DScalar(x.Placement) < placement - 1e-6))
                {
                    forceLineLoads.Add(load.GetResultantVector());
                    momentLineLoads.Add(load.GetMomentAroundPoint(point3D));
                }

                // Loads summed so far are global. They are rotated into the local frame, with
                // force X negated, before reactions are added.
                forceLineLoads.Rotate(rotation).ScaleByPoint(new Point3D(-1, +1, +1));
                momentLineLoads.Rotate(rotation);

                // Reactions are already given along the axis, so each is added as-is. Its moment
                // arm is taken in 1D local coordinates: a point load is built at
                // (result.Placement, 0, 0) and its moment is taken about (placement, 0, 0).
                foreach (var result in results.Where(x => x.Placement < placement))
                {
                    var lineLoad = result.Force.GetVector3D();
                    forceLineLoads.Add(lineLoad);

                    var load = new PointLoad()
                    {
                        Value = lineLoad.GetLength(),
                        Direction = lineLoad.DeepCopy().ConvertToUnitVector(),
                        Placement = new Point3D(result.Placement, 0, 0)
                    };
                    momentLineLoads.Add(load.GetMomentAroundPoint(new Point3D(placement, 0, 0)));

                    momentLineLoads.Add(result.Moment.GetVector3D());
                }

                // The deep copies keep this left-side entry apart from the vectors that the loads
                // at the placement are added to next.
                forces.Add(new Forces3D(forceLineLoads.DeepCopy(), momentLineLoads.DeepCopy()));
                foreach (var load in pointLoads.Where(x => Math.Abs(line.Get1DScalar(x.Placement) - placement) < 1e-6))
                {
                    forceLineLoads.Add(load.GetResultantVector().Rotate(rotation).ScaleByPoint(new Point3D(-1, +1, +1)));
                    momentLineLoads.Add(load.GetMomentAroundPoint(point3D).Rotate(rotation));
                }

                // A reaction exactly at the placement has zero lever arm, so in effect only its
                // force and its own moment are added here.
                foreach (var result in results.Where(x => Math.Abs(x.Placement - placement) < 1e-6))
                {
                    var lineLoad = result.Force.GetVector3D();
                    forceLineLoads.Add(lineLoad);

                    var load = new PointLoad()
                    {
                        Value = lineLoad.GetLength(),
                        Direction = lineLoad.DeepCopy().ConvertToUnitVector(),
                        Placement = new Point3D(result.Placement, 0, 0)
                    };
                    momentLineLoads.Add(load.GetMomentAroundPoint(new Point3D(placement, 0, 0)));

                    momentLineLoads.Add(result.Moment.GetVector3D());
                }

                forces.Add(new Forces3D(forceLineLoads, momentLineLoads));
                placements2.Add(placement);
                placements2.Add(placement);
            }

            var res = new List<ILineResult>();
            // forces and placements2 were filled in step, so index i pairs each summed value with
            // its placement, and every placement appears twice.
            for (var i = 0; i < forces.Count; i++)
            {
                var loadCombinationResult = forces[i];
                var lineResult = new LineResult()
                {
                    Force = new Force(loadCombinationResult.Force.X, loadCombinationResult.Force.Y, loadCombinationResult.Force.Z),
                    Moment = new Force(loadCombinationResult.Moment.X, loadCombinationResult.Moment.Y, loadCombinationResult.Moment.Z),
                    Placement = placements2[i]
                };
                res.Add(lineResult);
            }

            return new FEMResult
            {
                ElementGuid = bar.Element.Guid,
                LoadCombinationGuid = loadCombinationGuid,
                LineResults = res
            };
        }

        /// <summary>
        /// Stored reaction and line result placements are rounded to six decimals before use. Point
        /// loads at the same position are subtracted from the reactions before their placements are
        /// gathered. Placements from all combinations are merged with six-decimal matching and
        /// returned sorted, or as an empty list if none were found.
        /// </summary>
        private List<double> CalculateIntervals(IElementDefinition<IBarLocationMark> bar)
        {
            // Project loads to bar axis and save intervals.
            var placements = new HashSet<double>(new DoubleComparer(6));
            var loadCombinationGuids = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Select(x => x.Guid);
            foreach (var loadCombinationGuid in loadCombinationGuids)
            {
                var pointLoads = GetJoinedPointLoads(bar, loadCombinationGuid);
                var lineLoads = GetJoinedLineLoads(bar, loadCombinationGuid);
                var reactions = unitOfWork.BarResultRepository.GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid).ToList();
                reactions.ForEach(x => x.Placement = x.Placement.Round(6));
                unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(loadCombinationGuid, bar.Element.Guid).First().LineResults.ToList().ForEach(x => x.Placement = x.Placement.Round(6));

                RemovePointLoadsFromLineResult(reactions, pointLoads, bar);
                placements.UnionWith(CalculateLoadCombinationIntervals(bar, pointLoads, lineLoads, reactions));
            }

            if (!placements.Any())
                return new List<double>();
            
            return placements.OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Positions are straight-line distances from the element placement, not projections onto
        /// the axis. For example, a bar of length 5 with 100 divisions gives the grid 0, 0.05, …,
        /// 5. Load and reaction positions are then added, and everything is rounded to six
        /// decimals, deduplicated and sorted.
        /// </summary>
        private List<double> CalculateLoadCombinationIntervals(IElementDefinition<IBarLocationMark> bar, IEnumerable<IPointLoad> pointLoads, IReadOnlyCollection<ILineLoad3D> lineLoads, IEnumerable<ILineResult> reactions)
        {
            var barLength = bar.Mark.GetLength();
            var list = Range(0, barLength, barLength / divisions).ToList();
            list.AddRange(pointLoads.Select(x => x.Placement.LengthToPoint(bar.Element.Placement)));
            list.AddRange(lineLoads.Select(x => x.Start.LengthToPoint(bar.Element.Placement)));
            list.AddRange(lineLoads.Select(x => x.End.LengthToPoint(bar.Element.Placement)));
            list.AddRange(reactions.Select(x => x.Placement));
            return list.Select(x => x.Round(6)).Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Yields min, min+step, … while the value stays at or below max. It then adds max itself
        /// unless the counter ended exactly one step past max. For 0 to 1 with step 0.3 this gives
        /// 0, 0.3, 0.6, 0.9 and then 1; with step 0.25 it stops at 1 without the extra value.
        /// </summary>
        public IEnumerable<double> Range(double min, double max, double step)
        {
            var i = min;
            while (i <= max)
            {
                yield return i;
                i += step;
            }

            if (Math.Abs(i - (max + step)) > Math.Pow(10, -6))
            {
                yield return max;
            }
        }

        /// <summary>
        /// Dead loads from IBarService are added only for bars whose mark type is not Truss. They
        /// are merged with the element's own line loads and cover line loads before IJoinLoads
        /// combines them for the given combination.
        /// </summary>
        private List<ILineLoad3D> GetJoinedLineLoads(IElementDefinition<IBarLocationMark> bar, Guid loadCombinationGuid)
        {
            IEnumerable<ILineLoad3D> deadLoad = new List<ILineLoad3D>();
            if (bar.Mark.Type != ElementType.Truss)
            {
                var elem = bar.CastElementDefinition<IBarMark>();
                deadLoad = barService.GetDeadLoads(elem);
            }

            var loads = unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid).ToList();
            var joined = unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid);

            loads.AddRange(deadLoad);
            loads.AddRange(joined);

            return JoinedLoads.LineLoads(loads, loadCombinationGuid).Select(x => x.DeepCopy()).ToList();
        }

        private List<IPointLoad> GetJoinedPointLoads(IElementDefinition<IBarLocationMark> bar, Guid loadCombinationGuid)
        {
            var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid).ToList();
            var joinedPointLoads = unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(bar.Element.Guid);
            pointLoads.AddRange(joinedPointLoads);
            // Element and cover point loads are joined for the combination, deep-copied, and then
            // stripped of any load standing on a point support.
            var joined = JoinedLoads.PointLoads(pointLoads, loadCombinationGuid).Select(x => x.DeepCopy()).ToList();
            joined = RemovePointLoadsAtSupports(joined);
            return joined;
        }

        /// <summary>
        /// A point load is kept only when its placement Equals no point support position. Every
        /// support in the repository is checked, not only those on this bar.
        /// </summary>
        private List<IPointLoad> RemovePointLoadsAtSupports(List<IPointLoad> pointLoads)
        {
            var newList = new List<IPointLoad>();
            var pointSupports = unitOfWork.PointSupportRepository.GetAll().ToList();
            foreach (var pointLoad in pointLoads)
            {
                if (!pointSupports.Where(x => x.Position.DeepCopy().Equals(pointLoad.Placement.DeepCopy())).Any())
                {
                    newList.Add(pointLoad);
                }
            }
            return newList;
        }

        /// <summary>
        /// Each line result placement is mapped to a global point along the bar direction from the
        /// element placement. Results at the far end point are skipped. Where a point load stands
        /// exactly at that point, its resultant is applied to the force or the moment, depending on
        /// LoadType: X is added and Y and Z are subtracted. Other load types leave the result
        /// unchanged.
        /// </summary>
        private void RemovePointLoadsFromLineResult(IEnumerable<ILineResult> lineResults, List<IPointLoad> pointLoadsOnBar, IElementDefinition<IBarLocationMark> bar)
        {
            var p1 = bar.Element.Placement;
            var p2 = bar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
            var dir = new Point3D(p1, p2).ConvertToUnitVector();

            foreach (var lineResult in lineResults)
            {
                var placement = p1.DeepCopy().Add(dir.DeepCopy().Scale(lineResult.Placement));
                if (placement.Equals(p2))
                    continue;
                foreach (var loadOnBar in pointLoadsOnBar)
                {
                    if (placement.Equals(loadOnBar.Placement))
                    {
                        var result = loadOnBar.GetResultantVector();
                        switch (loadOnBar.LoadType)
                        {
                            case LoadType.Force:
                                lineResult.Force.X += result.X;
                                lineResult.Force.Y -= result.Y;
                                lineResult.Force.Z -= result.Z;
                                break;
                            case LoadType.Moment:
                                lineResult.Moment.X += result.X;
                                lineResult.Moment.Y -= result.Y;
                                lineResult.Moment.Z -= result.Z;
                                break;
                        }
                    }
                }
            }
        }
    }
}
