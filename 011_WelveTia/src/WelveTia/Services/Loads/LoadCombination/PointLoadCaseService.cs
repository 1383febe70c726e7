/*
 * Sums the point loads of one load case into a total force and a moment about the origin. Ordinary
 * and cover point loads are merged, and any load whose assigned element is found in the cover
 * repository is dropped. The rest are wrapped in a temporary PointLoadRepository that does the
 * summing.
 */
using Domain.Models.Dimension.Loads;
using Domain.UnitOfWork;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.PointLoad;

namespace WelveTia.Services.Loads.LoadCombination
{
    public class PointLoadCaseService
    {
        private readonly IUnitOfWork unitOfWork;

        public PointLoadCaseService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Forces3D GetLoadCaseForces(Guid loadCaseGuid)
        {
            var pointLoads = unitOfWork.PointLoadRepository.GetAll().ToList();
            pointLoads.AddRange(unitOfWork.CoverPointLoadRepository.GetAll());
            // Each load costs one cover lookup, and it is kept only when Get returns null for its
            // element.
            var pointLoadRepository = new PointLoadRepository(pointLoads.Where(pointLoad => unitOfWork.CoverRepository.Get(pointLoad.AssignedToElementGuid) == null).ToList());

            return new Forces3D(pointLoadRepository.GetLoadCaseForce(loadCaseGuid), pointLoadRepository.GetLoadCaseMomentAroundOrigo(loadCaseGuid));
        }
    }
}
