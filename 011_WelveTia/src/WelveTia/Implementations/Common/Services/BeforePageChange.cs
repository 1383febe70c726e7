/*
 * Saves the prefab settings repository through the injected unit of work whenever a page change is
 * about to happen.
 */
using Common.Services;
using Domain.UnitOfWork;

namespace WelveTia.Implementations.Common.Services
{
    public class BeforePageChange : IBeforePageChange
    {
        private readonly IUnitOfWork unitOfWork;

        public BeforePageChange(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void DoThisBeforePageChange()
        {
            unitOfWork.PrefabSettingsRepository.Save();
        }
    }
}
