/*
 * Holds the 3D view display flags and opacity, either set to fixed defaults or copied field by
 * field from an EyeshotSettingsDto. Because the class derives from that DTO, it can be handed out
 * directly as one.
 */
using Common.FileManagement;
using Domain.DataTransferObject.Eyeshot;
using Domain.Models.Dimension;

namespace Domain.Models.Settings.Eyeshot
{
    public class EyeshotSettings : EyeshotSettingsDto, IEyeshotSettings, ICloneable<IEyeshotSettings>, IDto<EyeshotSettingsDto>
    {
        public EyeshotSettings()
        {
            ShowFloors = false;
            ShowGridLines = false;
            ShowTags = false;
            Opacity = 0;
            ShowCoverThickness = true;
            ShowElementUtilization = false;
            AntiAliasing = false;
        }

        public EyeshotSettings(EyeshotSettingsDto dto)
        {
            ShowFloors = dto.ShowFloors;
            ShowGridLines = dto.ShowGridLines;
            ShowTags = dto.ShowTags;
            Opacity = dto.Opacity;
            ShowCoverThickness = dto.ShowCoverThickness;
            ShowElementUtilization = dto.ShowElementUtilization;
            AntiAliasing = dto.AntiAliasing;
        }

        public IEyeshotSettings DeepCopy()
        {
            // The copy takes cover thickness, element utilization and anti-aliasing from this
            // instance; floors, grid lines, tags and opacity keep the parameterless constructor's
            // values.
            return new EyeshotSettings()
            {
                ShowCoverThickness = ShowCoverThickness,
                ShowElementUtilization = ShowElementUtilization,
                AntiAliasing = AntiAliasing
            };
        }

        public IEyeshotSettings ShallowCopy()
        {
            return (IEyeshotSettings)MemberwiseClone();
        }

        public EyeshotSettingsDto ConvertToDto()
        {
            // Returns this same object rather than a new DTO, so changes made through the result
            // also change these settings.
            return this;
        }
    }
}
