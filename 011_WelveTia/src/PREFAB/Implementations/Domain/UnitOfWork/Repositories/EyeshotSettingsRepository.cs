/*
 * Keeps the 3D viewer display options (floors, grid lines, tags, opacity, cover thickness, element
 * utilization, anti-aliasing) as fields. SetAllEyeshotSettings loads a whole settings object into
 * the fields. GetAllEyeshotSettings copies the fields out into a new object. The single getters
 * and setters read or change one field at a time in between.
 */
using Domain.DataTransferObject.Eyeshot;
using Domain.Models.Settings;
using Domain.Models.Settings.Eyeshot;
using Domain.UnitOfWork.Repository.Eyeshot;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories
{
    public class EyeshotSettingsRepository : IEyeshotSettingsRepository, IDefaultEyeshotSettingsRepository
    {
        /// <summary>
        /// These start values apply until a settings object is loaded: every toggle is on except
        /// anti-aliasing, and opacity is 100.
        /// </summary>
        protected bool ShowFloors = true;
        protected bool ShowGridLines = true;
        protected bool ShowTags = true;
        protected int Opacity = 100;
        protected bool ShowCoverThickness = true;
        protected bool ShowElementUtilization = true;
        protected bool AntiAliasing = false;

        public void SetAllEyeshotSettings(IEyeshotSettings eyeshotSettings, bool isSameFile)
        {
            // When the same file is loaded again, the current values are kept, including any
            // changed through the single setters.
            if (isSameFile) { return; }
            // A null argument is replaced with a fresh EyeshotSettings, so the fields take that
            // type's own defaults instead of keeping their current values.
            eyeshotSettings ??= new EyeshotSettings();
            ShowFloors = eyeshotSettings.ShowFloors;
            ShowGridLines = eyeshotSettings.ShowGridLines;
            ShowTags = eyeshotSettings.ShowTags;
            Opacity = eyeshotSettings.Opacity;
            ShowCoverThickness = eyeshotSettings.ShowCoverThickness;
            ShowElementUtilization = eyeshotSettings.ShowElementUtilization;
            AntiAliasing = eyeshotSettings.AntiAliasing;
        }

        public IEyeshotSettings GetAllEyeshotSettings()
        {
            // A new object is built on each call, so changing the returned settings does not alter
            // this repository until it is passed back to SetAllEyeshotSettings with isSameFile
            // false.
            return new EyeshotSettings
            {
                ShowFloors = ShowFloors,
                ShowGridLines = ShowGridLines,
                ShowTags = ShowTags,
                Opacity = Opacity,
                ShowCoverThickness = ShowCoverThickness,
                ShowElementUtilization = ShowElementUtilization,
                AntiAliasing = AntiAliasing,
            };
        }
        
        public bool GetShowFloors() => ShowFloors;
        public bool GetShowTags() => ShowTags;
        public bool GetShowGridLines() => ShowGridLines;
        public bool GetShowCoverThickness() => ShowCoverThickness;
        public bool GetShowElementUtilization() => ShowElementUtilization;
        public int GetOpacity() => Opacity;
        public bool GetAntiAliasing() => AntiAliasing;
        
        public void SetShowFloors(bool show) => ShowFloors = show;
        public void SetShowTags(bool show) => ShowTags = show;
        public void SetShowGridLines(bool show) => ShowGridLines = show;
        public void SetShowCoverThickness(bool show) => ShowCoverThickness = show;
        public void SetShowElementUtilization(bool show) => ShowElementUtilization = show;
        /// <summary>
        /// The value is stored as given, with no range enforced here.
        /// </summary>
        public void SetOpacity(int opacity) => Opacity = opacity;
        public void SetAntiAliasing(bool isOn) => AntiAliasing = isOn;
    }
}
