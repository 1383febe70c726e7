using Domain.UnitOfWork.Repository.Eyeshot;
using Domain.UnitOfWork.Repository.Print;

namespace Domain.UnitOfWork.Repository.PrefabSettings.Print
{
    /// <summary>
    /// The application's default print and 3D view options, kept in the program settings.
    /// </summary>
    public interface IPrefabDefaultPrintSettingsRepositoryRepository : IDefaultPrintSettingsRepository, IDefaultEyeshotSettingsRepository
    {
    }
}
