/*
 * Extends the per-setting contract with bulk transfer: one call reads every setting as a single
 * IEyeshotSettings object, and another writes such an object back with an isSameFile flag.
 */
using Domain.Models.Settings;
using Domain.Models.Settings.Eyeshot;
using Domain.UnitOfWork.Repository.Eyeshot;
using Domain.Services.Plane;

namespace Domain.UnitOfWork.Repository.Eyeshot
{
    public interface IEyeshotSettingsRepository : IDefaultEyeshotSettingsRepository
    {
        void SetAllEyeshotSettings(IEyeshotSettings eyeshotSettings, bool isSameFile);
        IEyeshotSettings GetAllEyeshotSettings();
    }
}
