/*
 * Holds display options as on/off flags plus an integer opacity. No range is checked for Opacity
 * here.
 */
using Common.DataModels;
using System;

namespace Domain.DataTransferObject.Eyeshot
{
    public class EyeshotSettingsDto
    {
        public Boolean ShowFloors { get; set; }
        public Boolean ShowGridLines { get; set; }
        public Boolean ShowTags { get; set; }
        public Int32 Opacity { get; set; }
        public Boolean ShowCoverThickness { get; set; }
        public Boolean ShowElementUtilization { get; set; }
        public Boolean AntiAliasing { get; set; }
    }
}
