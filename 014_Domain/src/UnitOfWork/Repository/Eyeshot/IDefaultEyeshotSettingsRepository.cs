/*
 * Declares one get method and one set method for each of seven display settings: five show flags,
 * an integer opacity and an anti-aliasing flag. IEyeshotSettingsRepository extends this interface
 * so all the settings can also be moved as one object.
 */
using Domain.Models.Settings;
using Domain.Models.Settings.Eyeshot;
using Domain.UnitOfWork.Repository.Eyeshot;

namespace Domain.UnitOfWork.Repository.Eyeshot
{
    public interface IDefaultEyeshotSettingsRepository
    {
        bool GetShowFloors();
        bool GetShowTags();
        bool GetShowGridLines();
        bool GetShowCoverThickness();
        bool GetShowElementUtilization();
        int GetOpacity();
        bool GetAntiAliasing();

        void SetShowFloors(bool show);
        void SetShowTags(bool show);
        void SetShowGridLines(bool show);
        void SetShowCoverThickness(bool show);
        void SetShowElementUtilization(bool show);
        void SetOpacity(int opacity);
        void SetAntiAliasing(bool isOn);
    }
}
