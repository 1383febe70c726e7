/*
 * Viewer display options: visibility switches for floors, grid lines, tags, cover thickness and
 * element utilization, an integer opacity, and an anti-aliasing flag.
 */
using Common.FileManagement;

namespace Domain.Models.Settings.Eyeshot
{
    public interface IEyeshotSettings : ICloneable<IEyeshotSettings>
    {
        bool ShowFloors { get; set; }

        bool ShowGridLines { get; set; }

        bool ShowTags { get; set; }

        int Opacity { get; set; }

        bool ShowCoverThickness { get; set; }

        bool ShowElementUtilization { get; set; }

        bool AntiAliasing { get; set; }
    }
}
