/*
 * Computes one load case's total line-load force and moment about the origin from both line load
 * repositories, leaving out loads assigned to a cover.
 */
using System;
using System.Linq;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;

namespace WelveTia.Services.Loads.LoadCombination;

public class LineLoadCaseService
{
    private readonly IUnitOfWork unitOfWork;
    
    public LineLoadCaseService(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    
    public Forces3D GetLoadCaseForces(Guid loadCaseGuid)
    {
        var lineLoads = unitOfWork.LineLoadRepository.GetAll().ToList();
        lineLoads.AddRange(unitOfWork.CoverLineLoadRepository.GetAll());
        // A load is dropped when CoverRepository.Get finds its assigned element, and the remaining
        // list feeds a repository built only for this sum.
        var lineLoadRepository = new Implementations.Domain.UnitOfWork.Repositories.Loads.LineLoadRepository(lineLoads.Where(lineLoad => unitOfWork.CoverRepository.Get(lineLoad.AssignedToElementGuid) == null).ToList());
        return new Forces3D(lineLoadRepository.GetLoadCaseForce(loadCaseGuid), lineLoadRepository.GetLoadCaseMomentAroundOrigo(loadCaseGuid));
    }
}
