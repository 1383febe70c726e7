/*
 * Sums the surface loads of one load case into a total force and a moment about the origin. Loads
 * whose AssignedToElementGuid is Guid.Empty, or whose assigned element is found in the cover
 * repository, are filtered out. The remainder is wrapped in a temporary SurfaceLoadRepository that
 * computes both sums.
 */
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.UnitOfWork;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads;
using System;
using System.Linq;
using Domain.Models.Dimension.Loads.LineLoad;

namespace WelveTia.Services.Loads.LoadCombination
{
    public class SurfaceLoadCaseService
    {
        private readonly IUnitOfWork unitOfWork;

        public SurfaceLoadCaseService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Forces3D GetLoadCaseForces(Guid loadCaseGuid)
        {
            // The Guid.Empty check runs first, so the cover lookup is made only for loads that
            // pass it.
            var surfaceRepository = new SurfaceLoadRepository(unitOfWork.SurfaceLoadRepository.GetAll().ToList().Where(surfaceLoad => surfaceLoad.AssignedToElementGuid != Guid.Empty).ToList().
                                  Where(surfaceLoad => unitOfWork.CoverRepository.Get(surfaceLoad.AssignedToElementGuid) == null).ToList());

            return new Forces3D(surfaceRepository.GetLoadCaseForce(loadCaseGuid), surfaceRepository.GetLoadCaseMomentAroundOrigo(loadCaseGuid));
        }
    }
}
