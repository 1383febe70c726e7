/*
 * Turns raw loads into their load-combination form: each load whose load case belongs to the given
 * combination is copied and its magnitude multiplied by that case's coefficient, and other loads
 * are dropped. The per-element methods fetch an element's loads from the unit of work's
 * repositories and pass them through the matching scaling method. The force methods then sum those
 * scaled loads into one resultant force and one moment about a chosen point. Each scaling method
 * re-reads the combination's load cases from the repository instead of caching them.
 */
using JetBrains.Annotations;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Loads;
using Domain.UnitOfWork;

namespace WelveTia.Services.Loads.LoadCombination
{
    public class LoadsInLoadCombinations : ILoadsInLoadCombinations
    {
        /// <summary>
        /// Source of every repository read here; the class holds no other state.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public LoadsInLoadCombinations(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ISurfaceLoad3D> SurfaceLoads(IEnumerable<ISurfaceLoad3D> loads, Guid loadCombinationGuid)
        {
            var loadCombinationSurfaceLoad = new List<ISurfaceLoad3D>();
            // The filter queries the combination's load cases again for each input load, and a
            // load is kept when any entry's LoadCase equals its LoadCaseGuid.
            foreach (var load in loads.Where(x => GetLoadCombinationLoadCases(loadCombinationGuid).Any(loadCombinationLoadCase => loadCombinationLoadCase.LoadCase == x.LoadCaseGuid)))
            {
                // If the combination lists the same load case more than once, First takes the
                // earliest entry's coefficient, and the load is still added only once.
                var coefficient = GetLoadCombinationLoadCases(loadCombinationGuid).First(x => x.LoadCase == load.LoadCaseGuid).Coefficient;
                // Scaling is applied to the DeepCopy result, not to the caller's load object.
                var result = load.DeepCopy();
                result.ScaleForce(coefficient);
                loadCombinationSurfaceLoad.Add(result);
            }
            // An empty input, or a combination with no matching load case, gives an empty list.
            return loadCombinationSurfaceLoad;
        }

        public IEnumerable<ILineLoad3D> LineLoads(IEnumerable<ILineLoad3D> lineLoads, Guid loadCombinationGuid)
        {
            var loadCombinationLineLoads = new List<ILineLoad3D>();
            // Materialized because both loops below enumerate the input.
            var lineLoad3Ds = lineLoads.ToList();
            foreach (var load in lineLoad3Ds.Where(x => GetLoadCombinationLoadCases(loadCombinationGuid).Any(loadCombinationLoadCase => loadCombinationLoadCase.LoadCase == x.LoadCaseGuid)))
            {
                var coefficient = GetLoadCombinationLoadCases(loadCombinationGuid).First(x => x.LoadCase == load.LoadCaseGuid).Coefficient;
                var result = load.DeepCopy();
                // Both ends are scaled by the same factor, e.g. coefficient 1.5 turns start 2 and
                // end 4 into 3 and 6.
                result.StartValue *= coefficient;
                result.EndValue *= coefficient;
                loadCombinationLineLoads.Add(result);
            }

            // Line loads whose LoadCaseGuid equals the combination's own guid are also kept,
            // copied with no coefficient and appended after the scaled loads.
            foreach (var lineLoad in lineLoad3Ds.Where(x => loadCombinationGuid == x.LoadCaseGuid))
            {
                var temp = lineLoad.DeepCopy();
                loadCombinationLineLoads.Add(temp);
            }
            return loadCombinationLineLoads;
        }

        public IEnumerable<IPointLoad> PointLoads(IEnumerable<IPointLoad> loads, Guid loadCombinationGuid)
        {
            var loadCombinationPointLoads = new List<IPointLoad>();
            foreach (var load in loads.Where(x => GetLoadCombinationLoadCases(loadCombinationGuid).Any(loadCombinationLoadCase => loadCombinationLoadCase.LoadCase == x.LoadCaseGuid)))
            {
                var coefficient = GetLoadCombinationLoadCases(loadCombinationGuid).First(x => x.LoadCase == load.LoadCaseGuid).Coefficient;
                var result = load.DeepCopy();
                // A point load has a single Value, so one multiplication scales it.
                result.Value *= coefficient;
                loadCombinationPointLoads.Add(result);
            }
            return loadCombinationPointLoads;
        }

        public IEnumerable<ISurfaceLoad3D> GetSurfaceLoadsAssignedToElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            var loads = unitOfWork.SurfaceLoadRepository.GetLoadsAssignedToElement(elementGuid);
            return SurfaceLoads(loads, loadCombinationGuid);
        }

        public IEnumerable<ILineLoad3D> GetLineLoadsAssignedToElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            // Cover line loads come first, then ordinary line loads; both sets are scaled
            // together.
            var loads = new List<ILineLoad3D>(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(elementGuid));
            loads.AddRange(unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(elementGuid));
            return LineLoads(loads, loadCombinationGuid);
        }

        public IEnumerable<IPointLoad> GetPointLoadsAssignedToElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            var loads = new List<IPointLoad>(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(elementGuid));
            // Same merge as for line loads: cover point loads first, then ordinary point loads.
            loads.AddRange(unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(elementGuid));
            return PointLoads(loads, loadCombinationGuid);
        }

        /// <summary>
        /// Takes the moment is the specific point with the default direction: front-wards, right-wards, up-wards
        /// </summary>
        public Forces3D GetForcesOnElement(Guid elementGuid, Guid loadCombinationGuid, Point3D pointToTakeMomentAround)
        {
            // Both accumulators start from a new Point3D and grow through Add: forces collect
            // resultant vectors, moments collect each load's moment about the given point.
            var forces = new Point3D();
            var moments = new Point3D();

            foreach (var lineLoad3D in GetLineLoadsAssignedToElement(elementGuid, loadCombinationGuid).ToList())
            {
                // Only loads of LoadType.Force add to the force sum, while every load adds its
                // moment whatever its type.
                if (lineLoad3D.LoadType == LoadType.Force)
                {
                    forces.Add(lineLoad3D.GetResultantVector());
                }
                moments.Add(lineLoad3D.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            foreach (var pointLoad in GetPointLoadsAssignedToElement(elementGuid, loadCombinationGuid).ToList())
            {
                if (pointLoad.LoadType == LoadType.Force)
                {
                    // A point load's force is its direction scaled by its value, and Scale is
                    // called on a copy of the direction rather than on the load's own vector.
                    forces.Add(pointLoad.Direction.DeepCopy().Scale(pointLoad.Value));
                }
                moments.Add(pointLoad.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            foreach (var surfaceLoad3D in GetSurfaceLoadsAssignedToElement(elementGuid, loadCombinationGuid).ToList())
            {
                if (surfaceLoad3D.LoadType == LoadType.Force)
                {
                    forces.Add(surfaceLoad3D.GetResultantVector());
                }

                moments.Add(surfaceLoad3D.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            return new Forces3D(forces, moments);
        }

        /// <summary>
        /// Takes the moment is the specific point, rotates components forces
        /// </summary>
        public Forces3D GetForcesOnElement(Guid elementGuid, Guid loadCombinationGuid, Point3D pointToTakeMomentAround, Quaternion quaternion)
        {
            // This overload sums only line and point loads; surface loads are not included.
            var forces = new Point3D();
            var moments = new Point3D();

            foreach (var lineLoad3D in GetLineLoadsAssignedToElement(elementGuid, loadCombinationGuid))
            {
                // Resultant and moment are taken from a rotated copy, while the LoadType test
                // reads the unrotated load.
                var rotatedLineLoad = lineLoad3D.DeepCopy().Rotate(quaternion);
                if (lineLoad3D.LoadType == LoadType.Force)
                {
                    forces.Add(rotatedLineLoad.GetResultantVector());
                }
                moments.Add(rotatedLineLoad.GetMomentAroundPoint(pointToTakeMomentAround));
            }

            foreach (var pointLoad in GetPointLoadsAssignedToElement(elementGuid, loadCombinationGuid))
            {
                var rotatedPointLoad = pointLoad.DeepCopy().Rotate(quaternion);
                if (pointLoad.LoadType == LoadType.Force)
                {
                    // Force uses the rotated copy's direction and the original load's Value.
                    forces.Add(rotatedPointLoad.Direction.DeepCopy().Scale(pointLoad.Value));
                }
                moments.Add(rotatedPointLoad.GetMomentAroundPoint(pointToTakeMomentAround));
            }
            return new Forces3D(forces, moments);
        }

        /// <summary>
        /// Fresh repository read on each call; the scaling methods call it once per input load and
        /// again per kept load.
        /// </summary>
        private IEnumerable<ILoadCombinationLoadCase> GetLoadCombinationLoadCases(Guid loadCombinationGuid)
        {
            return unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid);
        }
    }
}
