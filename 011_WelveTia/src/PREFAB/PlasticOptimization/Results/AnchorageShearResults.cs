/*
 * Redistributes forces between plastic shell edges and the anchorage trusses connected to them
 * once results exist. For each edge–anchorage pair, it compares the compression normal to the edge
 * (ForceY) with the anchorage tension and the shear along the edge (ForceX). It then decides
 * whether friction from the net compression carries the shear, or whether the anchorage must take
 * net tension or the leftover shear. The balancing force and any shear are then pushed onto the
 * anchorage's other connected line. Resultants are changed in place, so a pair visited later sees
 * what earlier pairs wrote, and values below 1e-6 count as zero.
 */
using System;
using System.Linq;
using System.Resources;
using Common.ExtensionMethods;
using Common.Geometry;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Results
{
    /// <summary>
    /// Handles one edge–anchorage pair; the three doubles cache the edge shear, the absolute edge
    /// compression and the absolute anchorage tension read in SetForces.
    /// </summary>
    public class AnchorageShearResult
    {
        private readonly PlasticAnchorage anchorage;
        private readonly PlasticEdge edge;
        private double shear;
        private double absCompression;
        private double absTension;

        public AnchorageShearResult(PlasticAnchorage anchorage, PlasticEdge edge)
        {
            this.anchorage = anchorage;
            this.edge = edge;
        }

        public void SetForces()
        {
            // An anchorage that already carries shear was handled through another edge, and
            // redistributing it again would double-count the transfer.
            if (Math.Pow(10, -6) < anchorage.TrussResultant.GetShear().GetLength()) // Must be solved on previous iteration
            {
                return;
            }
            shear = edge.Resultant.GetForceX();
            absCompression = Math.Abs(edge.Resultant.ForceY.GetCompression());
            absTension = Math.Abs(anchorage.TrussResultant.GetForce());

            if (IsSetOnPreviouslyIteration())
            {
                return;
            }
            if(absTension < Math.Pow(10, -6))
            {
                return;
            }
            if (absCompression < Math.Pow(10, -6))
            {
                return;
            }
            // Friction alone suffices here, e.g. compression 10, tension 4, friction 0.5 gives
            // capacity 3, so shear 2 passes. The anchorage is cleared, edge ForceY becomes -6, and
            // the tension of 4 moves to the connected line.
            if (NotNeedingShearAnchorage() && absTension < absCompression)
            {
                anchorage.TrussResultant.SetForce(0);
                anchorage.TrussResultant.SetShear(new Point3D(0, 0, 0));
                var absDifference = absTension;
                edge.Resultant.ForceY.SetForce(-absCompression + absTension);
                SetConnectedLineForces(new Point3D(0, 0, 0), absDifference);
                return;
            }
            // SetAnchorageForces also zeroes or reduces the edge resultant, so the values cached
            // above describe the state before this call.
            var shearForce = SetAnchorageForces();
            double difference;

            // The smaller of compression and tension is the force that balances across the joint
            // and is handed to the connected line.
            if (absCompression < absTension)
            {
                difference = absCompression;
            } else
            {
                difference = absTension;
                // Edge ForceY keeps the net compression only when compression dominates; in the
                // other case SetAnchorageForces already set it to zero.
                edge.Resultant.ForceY.SetForce(-absCompression + absTension);
            }
            SetConnectedLineForces(shearForce, Math.Abs(difference));
        }
        /// <summary>
        /// Adds the shear vector projected onto the line's local X axis. Subtracts the balancing
        /// force scaled by how the edge's Y direction projects onto the line's local Y and Z axes.
        /// </summary>
        private void SetConnectedLineForces(Point3D shearForce, double difference)
        {
            var line = edge.GetOtherConnectLineToAnchorage(anchorage.GetAnchorage());
            line.Resultant.SetForceX(line.Resultant.GetForceX() + shearForce.DeepCopy().DotProduct(line.Resultant.GetUnitForceX()));
            line.Resultant.ForceY.SetForce(line.Resultant.ForceY.GetForce() -
                                           line.Resultant.GetUnitForceY().DotProduct(edge.Resultant.GetUnitForceY()) *
                                           difference);
            line.Resultant.ForceZ.SetForce(line.Resultant.ForceZ.GetForce() -
                                           line.Resultant.GetUnitForceZ().DotProduct(edge.Resultant.GetUnitForceY()) *
                                           difference);
        }

        /// <summary>
        /// Friction capacity is the net compression times the edge connection's friction
        /// coefficient; with tension above compression the capacity is negative and this returns
        /// false.
        /// </summary>
        private bool NotNeedingShearAnchorage()
        {
            if (Math.Abs(shear) < (absCompression - absTension) * edge.EdgeConnection.FrictionCoefficient)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// When both compression and tension are above the threshold, the pair is treated as unset.
        /// Otherwise it counts as already done if the anchorage has shear or the edge shear is
        /// below 1e-5.
        /// </summary>
        private bool IsSetOnPreviouslyIteration()
        {
            if (Math.Pow(10, -6) < absCompression && Math.Pow(10, -6) < absTension)
            {
                return false;
            }

            if (!anchorage.TrussResultant.GetShear().IsZero())
            {
                return true;
            }
            if (Math.Abs(shear) < Math.Pow(10,-5))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The sign is -1 when the truss placement lies outside the edge's shell, which flips the
        /// shear applied to the anchorage relative to the edge direction.
        /// </summary>
        private Point3D SetAnchorageForces()
        {
            var positiveNegativeShellDirection = 1.0;
            if (!edge.GetShellElement().GetShell().IsPointInsideElement(anchorage.GetAnchorage().Truss.Element.Placement))
            {
                positiveNegativeShellDirection = -1;
            }

            if (absCompression < absTension)
            {
                // Tension dominates, e.g. compression 3 and tension 8 give anchorage resultant 5.
                // The anchorage also takes the whole edge shear, and the edge's X and Y forces are
                // zeroed.
                anchorage.SetResultant(absTension - absCompression);
                var edgeShearForce = edge.Resultant.GetUnitForceX().DeepCopy().Scale(edge.Resultant.GetForceX());
                anchorage.SetShear(edgeShearForce.DeepCopy().Scale(positiveNegativeShellDirection));
                edge.Resultant.SetForceX(0);
                edge.Resultant.ForceY.SetForce(0);
                return edgeShearForce;
            }
            if (edge.Resultant.GetShear() < (absCompression - absTension) * edge.PlasticEdgeLimits.GetFrictionCoefficient())
            {
                // If shear is smaller than the absolute difference * frictionCoeff, then no shear needed.
                anchorage.TrussResultant.SetShear(new Point3D(0, 0, 0));
                anchorage.TrussResultant.SetForce(0);
                return new Point3D(0, 0, 0);
            }
            // Only shear beyond the friction capacity goes to the anchorage, e.g. shear 5,
            // compression 10, tension 4, friction 0.5 gives 5 − 3 = 2. Edge ForceX then drops by
            // 2.
            var shearForceFinal = edge.Resultant.GetShear() -
                                  (absCompression - absTension) * edge.PlasticEdgeLimits.GetFrictionCoefficient();
            if (!shearForceFinal.SameSign(edge.Resultant.GetForceX()))
            {
                shearForceFinal *= -1;  // reverse direction of shear, if it not existing in the direction of the towardsPoint.
            }
            var edgeShearForceFinal = edge.Resultant.GetUnitForceX().DeepCopy().Scale(shearForceFinal);
            anchorage.SetResultant(0);
            anchorage.SetShear(edgeShearForceFinal.DeepCopy().Scale(positiveNegativeShellDirection));
            edge.Resultant.SetForceX(edge.Resultant.GetForceX() - shearForceFinal);
            return edgeShearForceFinal;
        }
    }

    /// <summary>
    /// Visits every shell edge that has connected anchorages and runs a fresh AnchorageShearResult
    /// for each pair, in edge order; the edge field just holds the edge currently processed.
    /// </summary>
    public class AnchorageShearResults
    {
        private PlasticEdge edge;

        public void SetAnchorageShear(PlasticElements plasticElements)
        {
            foreach (var plasticEdge in plasticElements.GetShellElements().SelectMany(plasticShellElement => plasticShellElement.GetEdges()).Where(x => x.GetConnectedAnchorages().Any()))
            {
                edge = plasticEdge;
                foreach(var anchorage in edge.GetConnectedAnchorages())
                {
                    AnchorageShearResult anchorageShearResult = new AnchorageShearResult(anchorage, edge);
                    anchorageShearResult.SetForces();
                }
            }
        }
    }
}
