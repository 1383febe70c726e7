/*
 * Turns plastic line supports into DimensionResult records for one load combination.
 * ConvertToDimensionResult groups supports by line support Guid, skips supports whose result is
 * already stored, and merges each group into one result with line index 0.
 * ConvertFakeLineSupportToDimensionResult treats each Guid as a slab element and finds which cover
 * edge each support lies on. It then shifts that support's distribution so positions count from
 * the edge's start point. Both paths sort the X, Y and Z pieces by their start position x1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.DimensionResult;
using Domain.Services.Element;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Utilization.Resultant.Services
{
    public class LineSupportResultConverter
    {
        public IEnumerable<DimensionResult> ConvertToDimensionResult(IList<PlasticLineSupport> lineSupports,
                                                                   Guid loadCombinationGuid)
        {
            List<DimensionResult> result = new List<DimensionResult>();
            // The set keeps one entry per Guid, so each line support yields at most one result.
            HashSet<Guid> lineSupportsGuid = new HashSet<Guid>(lineSupports.Select(x => x.GetLineSupport().Guid));
            
            foreach (Guid lineSupportGuid in lineSupportsGuid)
            {
                List<PlasticLineSupport> plasticLineSupportsWithGuid =
                    lineSupports.Where(x => x.GetLineSupport().Guid == lineSupportGuid &&
                                            !x.IsResultStoredInRepository()).ToList();

                // A group whose supports are all stored already produces no result.
                if (plasticLineSupportsWithGuid.Any())
                {
                    ForceDistribution forceDistribution = ForceDistribution(plasticLineSupportsWithGuid);
                    result.Add(new DimensionResult
                    {
                        LoadCombinationGuid = loadCombinationGuid,
                        ElementGuid = lineSupportGuid,
                        LineIndex = 0,
                        ForceDistribution = forceDistribution,
                        Length = plasticLineSupportsWithGuid.First().GetLineSupport().GetLength(),
                        MovingLocal = false
                    });
                }
            }

            return result;
        }

        public IEnumerable<DimensionResult> ConvertFakeLineSupportToDimensionResult(IList<PlasticLineSupport> fakeSupports,  Guid loadCombinationGuid)
        {
            List<DimensionResult> result = new List<DimensionResult>();
            HashSet<Guid> lineSupportsGuid = new HashSet<Guid>(fakeSupports.Select(x => x.GetLineSupport().Guid));

            foreach (Guid shellGuid in lineSupportsGuid)
            {
                IElementDefinition<ISlabMark> shell =
                    IoC.Get<IElementJoinedMarkService>().GetSlabElements().First(x => x.Element.Guid.Equals(shellGuid));

                List<PlasticLineSupport> plasticLineSupportsWithGuid =
                    fakeSupports.Where(x => x.GetLineSupport().Guid == shellGuid &&
                                            !x.IsResultStoredInRepository()).ToList();
                if (plasticLineSupportsWithGuid.Any())
                {
                    foreach (PlasticLineSupport fakeSupport in plasticLineSupportsWithGuid)
                    {
                        ICoverMark mark = (ICoverMark)shell.Mark;
                        // The support segment is moved into the element's local frame before
                        // matching. Index -1 means no cover edge matched, and the support is
                        // skipped.
                        int lineIndex = mark.Geometry.GetLineIndex(fakeSupport.Get3DLineSegment().TransformGlobalToLocal(shell.Element.Quaternion, shell.Element.Placement));
                        if (lineIndex != -1)
                        {
                            IEdge coverLine = mark.GetEdge(lineIndex);
                            double length = coverLine.GetLength();
                            Point3D startPointCover = shell.TransformLocalToGlobal(coverLine.GetStartPoint2D());
                            ForceDistribution forceDistribution = ForceDistribution(fakeSupport, startPointCover);
     
                            result.Add(new DimensionResult
                            {
                                LoadCombinationGuid = loadCombinationGuid,
                                ElementGuid = shellGuid,
                                LineIndex = lineIndex,
                                ForceDistribution = forceDistribution,
                                Length = length,
                                MovingLocal = false
                            });
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Concatenates the pieces of every support in the group and then sorts each axis by x1.
        /// For example, pieces starting at 3 and 0 come out in the order 0, 3.
        /// </summary>
        private ForceDistribution ForceDistribution(List<PlasticLineSupport> plasticLineSupportsWithGuid)
        {
            ForceDistribution forceDistribution = new ForceDistribution();
            foreach (ForceDistribution fd in plasticLineSupportsWithGuid.Select(plasticLineSupport => plasticLineSupport.GetForceDistribution()))
            {
                forceDistribution.X.AddRange(fd.X);
                forceDistribution.Y.AddRange(fd.Y);
                forceDistribution.Z.AddRange(fd.Z);
            }

            forceDistribution.X = forceDistribution.X.OrderBy(x => x.x1).ToList();
            forceDistribution.Y = forceDistribution.Y.OrderBy(x => x.x1).ToList();
            forceDistribution.Z = forceDistribution.Z.OrderBy(x => x.x1).ToList();

            return forceDistribution;
        }


        private ForceDistribution ForceDistribution(PlasticLineSupport plasticLineSupport, Point3D startNode)
        {
            ForceDistribution forceDistribution = new ForceDistribution();
            // The distance is unsigned, so the offset always moves positions forward along the
            // edge.
            double distance = new Point3D(plasticLineSupport.GetLineSupport().Start, startNode).GetLength();

            ForceDistribution fd = AddDistance(plasticLineSupport.GetForceDistribution(), distance);
            forceDistribution.X.AddRange(fd.X);
            forceDistribution.Y.AddRange(fd.Y);
            forceDistribution.Z.AddRange(fd.Z);

            forceDistribution.X = forceDistribution.X.OrderBy(x => x.x1).ToList();
            forceDistribution.Y = forceDistribution.Y.OrderBy(x => x.x1).ToList();
            forceDistribution.Z = forceDistribution.Z.OrderBy(x => x.x1).ToList();

            return forceDistribution;
        }

        /// <summary>
        /// Changes x1 and x2 on the pieces it is given and returns the same object. For example, a
        /// distance of 2.5 shifts piece [0, 1] to [2.5, 3.5]. Distances under 1e-6 leave the pieces
        /// unchanged.
        /// </summary>
        private ForceDistribution AddDistance(ForceDistribution forceDistribution, double distance)
        {
            if (distance < Math.Pow(10, -6)) return forceDistribution;

            foreach (ILineDistribution lineDistribution in forceDistribution.X)
            {
                lineDistribution.x1 += distance;
                lineDistribution.x2 += distance;
            }

            foreach (ILineDistribution lineDistribution in forceDistribution.Y)
            {
                lineDistribution.x1 += distance;
                lineDistribution.x2 += distance;
            }

            foreach (ILineDistribution lineDistribution in forceDistribution.Z)
            {
                lineDistribution.x1 += distance;
                lineDistribution.x2 += distance;
            }

            return forceDistribution;
        }
    }
}
