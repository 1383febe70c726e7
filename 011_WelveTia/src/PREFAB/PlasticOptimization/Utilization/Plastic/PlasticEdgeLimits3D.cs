/*
 * Keeps an ultimate and an other PlasticEdgeLimit3D for one plastic edge or line support and picks
 * between them per load combination. For edges, the two sets are built from the same inputs and
 * differ only in their material limits. Both constructors set the resultant's Y force type from
 * the ultimate Y tension and compression. Later calls can zero the Y or Z limits, switch the edge
 * to detached, and derive shear limits from a normal-force reaction.
 */
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.MaterialLimit;
using PREFAB.PlasticOptimization.Utilization.Resultant;

using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Stiffness;

using System;
using System.Linq;

namespace PREFAB.PlasticOptimization.Utilization.Plastic{
    public class PlasticEdgeLimits3D{

        private readonly PlasticLine edge;
        private readonly PlasticEdgeLimit3D ultimate;
        private readonly PlasticEdgeLimit3D other;
        private readonly bool isDetachedTensionY;
        private readonly double frictionCoefficient;
        private readonly double tolerance = System.Math.Pow(10, -6);

        public PlasticEdgeLimits3D(PlasticEdge edge, PlasticMaterial2D materialLimits, Resultant3D resultant, IPlasticLimits plasticLimits, IStiffnesses stiffness, bool isDetachedTensionY, double frictionCoefficient){
            this.ultimate = new PlasticEdgeLimit3D(edge.IsFakeEdge, materialLimits.GetUltimate(), plasticLimits, stiffness, isDetachedTensionY, frictionCoefficient);
            this.other = new PlasticEdgeLimit3D(edge.IsFakeEdge, materialLimits.GetOther(), plasticLimits, stiffness, isDetachedTensionY, frictionCoefficient);
            this.edge = edge;
            this.isDetachedTensionY = isDetachedTensionY;
            this.frictionCoefficient = frictionCoefficient;

            // Only the ultimate limits set the Y type, and a limit counts as present when it is
            // above 10^-6.
            resultant.ForceY.SetNormalForceType(tolerance < this.ultimate.GetYTension(), tolerance < this.ultimate.GetYCompression());

        }

        public PlasticEdgeLimits3D(PlasticLineSupport lineSupport, Resultant3D resultant, IPlasticLimits plasticLimits, IStiffnesses stiffness){
            // Line supports get friction 1, no detach in Y, and limits built from the plastic
            // limits and stiffnesses alone.
            this.frictionCoefficient = 1;
            this.ultimate = new PlasticEdgeLimit3D(plasticLimits, stiffness);
            this.other = new PlasticEdgeLimit3D(plasticLimits, stiffness);
            this.edge = lineSupport;
            this.isDetachedTensionY = false;

            resultant.ForceY.SetNormalForceType(tolerance < this.ultimate.GetYTension(), tolerance < this.ultimate.GetYCompression());
        }


        public PlasticEdgeLimit3D GetPlasticLimitForLoadCombination(ILoadCombination loadCombination) {
            // Side effect: a non-support edge with exactly one connection, whose edge connection
            // detaches in Y tension, has both sets switched to detached during this lookup.
            if (!edge.IsSupport() && !this.ultimate.IsDetachedTensionY() && edge.ConnectedTo.Count == 1 && edge.ConnectedTo.First().EdgeConnection.Detach == Domain.DataTransferObject.Enums.DetachEnum.YLocalDirectionTension) {
                ultimate.SetDetach();
                other.SetDetach();
            }

            // A null combination or a Characteristic one selects the ultimate set, and any other
            // type selects the other set.
            return loadCombination == null || loadCombination.LoadCombinationType == DataStructureDimension.Enums.LoadCombinationType.Characteristic
             ? GetUltimate() 
             : GetOther();
        }

        public void SetYDirectionTo0(){
            this.ultimate.SetYTension(0);
            this.other.SetYTension(0);
            this.ultimate.SetYCompression(0);
            this.other.SetYCompression(0);
            // Shear is zeroed as well only for edges detached in Y tension.
            if (!isDetachedTensionY){
                return;
            }

            this.ultimate.SetShear(0);
            this.other.SetShear(0);
        }

        public void SetZDirectionTo0(){
            this.ultimate.SetZTension(0);
            this.other.SetZTension(0);
            this.ultimate.SetZCompression(0);
            this.other.SetZCompression(0);
        }

        public bool IsDetachedTensionY(){
            return isDetachedTensionY;
        }

        public double GetFrictionCoefficient(){
            return frictionCoefficient;
        }

        public double GetShearLimit(ILoadCombination loadCombination, double normalForceReaction){
            // Only compressive (non-positive) reactions reach the limit: 12 becomes 0, and -8
            // stays -8.
            return GetPlasticLimitForLoadCombination(loadCombination).GetShear(Math.Min(normalForceReaction, 0));
        }

        public double GetDetachConnectedEdgeShearLimit(ILoadCombination loadCombination){
            // Takes the smaller of this edge's own shear limit and the summed shear of all
            // connected edges. With no connections the sum is 0.
            var edgeShearLimitSum = edge.ConnectedTo.Sum(plasticEdge => plasticEdge.GetPlasticEdgeLimit().GetShear());
            return Math.Min(GetShearLimit(loadCombination, edge.Resultant.ForceY.GetForce()), edgeShearLimitSum);
        }

        public PlasticEdgeLimit3D GetUltimate(){
            return  this.ultimate;
        }

        public PlasticEdgeLimit3D GetOther(){
            return this.other;
        }

    }
}
