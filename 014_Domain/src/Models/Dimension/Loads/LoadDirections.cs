/*
 * Records which of the six force and moment components carry load in an FEM result. Callers can
 * then ask whether exactly one component is loaded, and which one.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;

namespace Domain.Models.Dimension.Loads
{
    public class LoadDirections
    {
        private readonly bool xForce;
        private readonly bool yForce;
        private readonly bool zForce;
        private readonly bool xMoment;
        private readonly bool yMoment;
        private readonly bool zMoment;

        public LoadDirections(IFEMResult femResult)
        {
            // Values must equal 0 exactly, with no tolerance. An empty list gives false, because
            // All is true on an empty sequence.
            xForce = !femResult.GetForceValues(ForceType.ForceX).All(x => x.Equals(0));
            yForce = !femResult.GetForceValues(ForceType.ForceY).All(x => x.Equals(0));
            zForce = !femResult.GetForceValues(ForceType.ForceZ).All(x => x.Equals(0));

            xMoment = !femResult.GetForceValues(ForceType.MomentX).All(x => x.Equals(0));
            yMoment = !femResult.GetForceValues(ForceType.MomentY).All(x => x.Equals(0));
            zMoment = !femResult.GetForceValues(ForceType.MomentZ).All(x => x.Equals(0));
        }

        /// <summary>
        /// No load at all also gives false.
        /// </summary>
        public bool LoadInSingleDirection => new List<bool>() { xForce, yForce, zForce, xMoment, yMoment, zMoment }.Count(x => x) == 1;

        public ForceType SingleLoadDirection()
        {
            // Once exactly one flag is known to be set, the checks below find it in order.
            // Reaching the end therefore means zMoment is the one. For example, ForceY values {0,
            // 5.2} with every other component zero give ForceY.
            if (!LoadInSingleDirection)
            {
                throw new System.Exception("Error - There are loads in multiple directions!");
            }

            if (xForce)
            {
                return ForceType.ForceX;
            }

            if (yForce)
            {
                return ForceType.ForceY;
            }

            if (zForce)
            {
                return ForceType.ForceZ;
            }

            if (xMoment)
            {
                return ForceType.MomentX;
            }

            if (yMoment)
            {
                return ForceType.MomentY;
            }

            return ForceType.MomentZ;
        }
    }
}
