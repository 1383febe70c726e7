/*
 * Resolves an orthotropic shell record from a generic material guid and reads its density.
 * GetDensity calls GetOrthotropicShell first, then uses the shell's own Guid to fetch its
 * stiffness material data.
 */
using System;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.Services.Material.OrthotropicShell;
using Domain.UnitOfWork;

namespace PREFAB.Services.Material.OrthotropicShell
{
    public class OrthotropicShellService : IOrthotropicShellService
    {
        private readonly IUnitOfWork unitOfWork;


        public OrthotropicShellService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }


        public double GetDensity(Guid materialGuid)
        {
            IOrthotropicShell orthotropicShell = GetOrthotropicShell(materialGuid);

            // Orthotropic shell density should be in tons, database uses kilograms
            return unitOfWork.OrthotropicShellStiffnessesRepository.GetOrthotropicShellMaterial(orthotropicShell.Guid).rho / 1000;
        }

        /// <summary>
        /// Loads the material and follows its MaterialPropertyGuid to the shell record.
        /// </summary>
        public IOrthotropicShell GetOrthotropicShell(Guid materialGuid)
        {
            Domain.Models.Dimension.Material.IMaterial material = unitOfWork.MaterialRepository.Get(materialGuid);
            return unitOfWork.OrthotropicShellRepository.Get(material.MaterialPropertyGuid);
        }
    }
}
