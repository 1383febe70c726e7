/*
 * Redistributes force X over the edges of one shell element that are detached in local Y tension,
 * for a single load combination. The constructor picks those edges and their distinct lines once.
 * OptimizeDetachEdges then walks each line and splits its edges into two groups: one held only by
 * supports with high shear, and one held by exactly one element parallel to the shell normal. It
 * hands each group, or each per-shell subgroup, to OptimizeEdges, which rescales force X in
 * proportion to each edge's shear limit.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;

using Domain.Models.Dimension.LoadCombination;

using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

using System;
using System.Linq;
using System.Collections.Generic;

namespace PREFAB.PlasticOptimization.Utilization.Detach{
    public class DetachOptimization{

        private readonly ILoadCombination loadCombination;
        private readonly Point3D shellNormalVector;
        private readonly List<Line3D> uniqueDetachEdgeLines;
        private readonly List<PlasticEdge> detachEdges;

        public DetachOptimization(ILoadCombination loadCombination, PlasticShellElement shellElement){
            this.loadCombination = loadCombination;
            this.shellNormalVector = shellElement.GetPlane().NormalVector3D;
            // Keeps edges that are detached in Y tension and are not shear-limited by their edge
            // connection under this combination. Looking up that limit can itself switch an edge
            // to detached.
            this.detachEdges = shellElement.GetJoinAbleEdges()
                .Where(x => x.GetPlasticEdgeLimit().IsDetachedTensionY() && !x.PlasticEdgeLimits.GetPlasticLimitForLoadCombination(loadCombination).IsShearLimitFromEdgeConnection())
                .ToList();

            this.uniqueDetachEdgeLines = detachEdges.GetUniqueLines().ToList();
        }

        public void OptimizeDetachEdges(){
            foreach (var uniqueDetachEdgeLine in uniqueDetachEdgeLines){
                var onLine = detachEdges.GetOnLine(uniqueDetachEdgeLine).ToList();

                // Keeps edges with no non-support neighbour parallel to the shell normal
                // (tolerance argument 6) and with at least one support whose shear limit exceeds
                // 10^5.
                var onlyConnectedToSupports = onLine.Where(edge =>
                    !edge.ConnectedTo.Any(plasticEdge => !plasticEdge.IsSupport() && plasticEdge.GetQuaternion().GetForwardVector().IsParallel(shellNormalVector, 6)) &&
                    edge.ConnectedTo.Any(support => support.IsSupport() && Math.Pow(10, 5) < support.GetPlasticEdgeLimit().GetShear())
                ).ToList();

                OptimizeDetachedEdgesConnectedToSupports(onlyConnectedToSupports);

                // Keeps edges with exactly one connection parallel to the normal, whether support
                // or not, whose detach-connected shear limit is no more than the edge's own shear
                // plus 10^-3.
                var connectedToEdge =
                    onLine.Where(x => x.ConnectedTo.Count(connectedTo => connectedTo.GetQuaternion().GetForwardVector().IsParallel(shellNormalVector, 6)) == 1 && x.PlasticEdgeLimits.GetDetachConnectedEdgeShearLimit(loadCombination) <= x.PlasticEdgeLimits.GetPlasticLimitForLoadCombination(loadCombination).GetShear() + System.Math.Pow(10, -3))
                        .ToList();

                OptimizeDetachedEdgesConnectedToEdge(connectedToEdge);


            }

        }

        private void OptimizeDetachedEdgesConnectedToSupports(IReadOnlyCollection<PlasticEdge> onlyConnectedToSupports){
            OptimizeEdges(onlyConnectedToSupports);
        }

        private void OptimizeDetachedEdgesConnectedToEdge(ICollection<PlasticEdge> connectedToEdge){
            // Edges that share a neighbouring shell are balanced together, so an edge touching
            // several such shells is processed once per shell.
            foreach (var shellId in SelectUniqueConnectedShellsId(connectedToEdge)){
                var plasticEdges = connectedToEdge.Where(x => x.ConnectedTo.Any(connectedTo => connectedTo.Guid == shellId)).ToList();

                OptimizeEdges(plasticEdges);
            }
        }

        /// <summary>
        /// Keeps the group's total force X but shares it in proportion to the shear limits.
        /// Example: limits 30 and 10 sum to 40, and force X 8 and 12 sum to 20, so the fraction is
        /// 0.5 and the new force X values are 15 and 5. Groups with an absolute shear sum below 1
        /// or an absolute force X sum below 10^-4 are left unchanged, which also avoids dividing by
        /// a near-zero sum.
        /// </summary>
        private void OptimizeEdges(IReadOnlyCollection<PlasticEdge> plasticEdges){
            if (!plasticEdges.Any()){
                return;
            }

            double shearSum = 0;
            double forceXSum = 0;
            foreach (var edge in plasticEdges){
                shearSum += edge.PlasticEdgeLimits.GetShearLimit(loadCombination, edge.Resultant.ForceY.GetForce());
                forceXSum += edge.Resultant.GetForceX();
            }

            if (System.Math.Abs(shearSum) < 1){
                return;
            }

            if (System.Math.Abs(forceXSum) < 0.0001){
                return;
            }

            double fraction = forceXSum / shearSum;

            foreach (var edge in plasticEdges){
                double forceLimit = edge.PlasticEdgeLimits.GetShearLimit(loadCombination, edge.Resultant.ForceY.GetForce());
                edge.Resultant.SetForceX(forceLimit * fraction);
            }
        }

        /// <summary>
        /// Collects the Guids of non-support neighbours parallel to the shell normal, without
        /// duplicates, through a HashSet whose enumeration order is unspecified.
        /// </summary>
        private IEnumerable<System.Guid> SelectUniqueConnectedShellsId(IEnumerable<PlasticEdge> plasticEdges){
            var uniqueIds = new HashSet<System.Guid>();
            foreach (var plasticEdge in plasticEdges){
                foreach (var guid in plasticEdge.ConnectedTo.Where(x => !x.IsSupport() && x.GetQuaternion().GetForwardVector().IsParallel(shellNormalVector, 6)).Select(x => x.Guid)){
                    uniqueIds.Add(guid);
                }
            }

            return uniqueIds;
        }
    }
}
