/*
 * Reads truss axial forces from the bar result repository, taking the first ForceX value of each
 * result. The per-combination overloads go through GetForce. The overloads without a combination
 * go through GetForces and give 0 when the truss has no results. Compression comes back as a
 * positive magnitude.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Services.Bar.Truss;
using Domain.UnitOfWork;

namespace WelveTia.Services.Bars
{
    /// <summary>
    /// The axial force of a truss read from its bar results: the first normal force value of the
    /// result of each load combination, tension positive.
    /// </summary>
    public class TrussForce : ITrussForce
    {
        private readonly IUnitOfWork unitOfWork;

        public TrussForce(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// First throws if no result matches the combination or the result has no ForceX values;
        /// there is no 0 fallback here.
        /// </summary>
        public double GetForce(Guid trussGuid, Guid loadCombinationGuid) =>
            unitOfWork.BarResultRepository.GetAllResultOnElement(trussGuid)
                .First(result => result.LoadCombinationGuid == loadCombinationGuid)
                .GetForceValues(ForceType.ForceX).First();

        /// <summary>
        /// Gives one value per result, so for forces 5, -12 and 3 the maxima below are 12
        /// (absolute), 12 (compression) and 5 (tension).
        /// </summary>
        private IEnumerable<double> GetForces(Guid trussGuid) =>
            unitOfWork.BarResultRepository.GetAllResultOnElement(trussGuid)
                .Select(result => result.GetForceValues(ForceType.ForceX).First());

        public double GetAbsoluteMaximum(Guid trussGuid) => GetForces(trussGuid).Select(Math.Abs).DefaultIfEmpty(0).Max();

        public double GetAbsoluteMaximum(Guid trussGuid, Guid loadCombinationGuid) => Math.Abs(GetForce(trussGuid, loadCombinationGuid));

        /// <summary>
        /// Tension values clamp to 0, so when every force is tensile the result is 0.
        /// </summary>
        public double GetAbsoluteMaximumCompressionForce(Guid trussGuid) => GetForces(trussGuid).Select(force => Math.Max(0, -force)).DefaultIfEmpty(0).Max();

        /// <summary>
        /// A force of 7 gives 0, and a force of -7 gives 7.
        /// </summary>
        public double GetAbsoluteMaximumCompressionForce(Guid trussGuid, Guid loadCombinationGuid) => Math.Max(0, -GetForce(trussGuid, loadCombinationGuid));

        public double GetAbsoluteMaximumTensionForce(Guid trussGuid) => GetForces(trussGuid).Select(force => Math.Max(0, force)).DefaultIfEmpty(0).Max();

        public double GetAbsoluteMaximumTensionForce(Guid trussGuid, Guid loadCombinationGuid) => Math.Max(0, GetForce(trussGuid, loadCombinationGuid));
    }
}
