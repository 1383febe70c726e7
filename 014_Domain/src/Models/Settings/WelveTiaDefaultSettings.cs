using Common.Enum;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.DataTransferObject.Enums;
using Domain.Models.Settings.Eyeshot;
using Domain.Models.Settings.Print;

namespace Domain.Models.Settings
{
    /// <summary>
    /// Default values that are applied when no stored settings exist. They cover the design method,
    /// StruXML export options, the 3D view and printing.
    /// </summary>
    public class WelveTiaDefaultSettings
    {
        public bool IsPropertiesPinnedEyeshot { get; set; }

        public bool IsGeneralInformationExpandedEyeshot { get; set; }

        public bool IsGeometryInformationExpandedEyeshot { get; set; }

        public bool IsLocationExpandedEyeshot { get; set; }

        public bool IsMaterialExpandedEyeshot { get; set; }

        public bool IsCalculationExpandedEyeshot { get; set; }

        /// <summary>
        /// Set to <c>true</c> if it was updated to a new method.
        /// </summary>
        public bool UpdatedToNewMethod { get; set; }

        /// <summary>
        /// Method and Solution have explicit defaults. The enum properties without an initializer
        /// start at their zero value.
        /// </summary>
        public MethodEnum Method { get; set; } = MethodEnum.BasedOnFEMDesign;

        public CompressionZoneEnum CompressionZone { get; set; }

        public SolutionEnum Solution { get; set; } = SolutionEnum.PlasticCompressionZones;

        public NationalAnnexEnum NationalAnnex { get; set; }

        public RedistributionTypeEnum RedistributionTypeEnum { get; set; }

        /// <summary>
        /// Automatically recalculate when model calculation results is already loaded and a change to the input happens.
        /// </summary>
        public bool AutomaticRecalculate { get; set; } = true;

        /// <summary>
        /// Shows new features in every new version of software.
        /// </summary>
        public bool ShowNewFeaturesDialog { get; set; } = true;

        /// <summary>
        /// Name of the prefab program that was opened last time.
        /// </summary>
        public string LastOpenedPrefabVersion { get; set; } = "00.0.0";

        /// <summary>
        /// Initialized so that callers never see a null PrintSettings or EyeshotSettings on a fresh
        /// instance.
        /// </summary>
        public WelveTiaDefaultPrintSettings PrintSettings { get; set; } =
            new WelveTiaDefaultPrintSettings();

        public EyeshotSettings EyeshotSettings { get; set; } = new EyeshotSettings();

        /// <summary>
        /// We don't want to add line support to fem design bar nodes.
        /// Because it gave us some rare bugs.
        /// </summary>
        public bool AddLineSupportToStruXML { get; set; } = true;

        public bool AddPointSupportToStruXML { get; set; }

        public bool AddSurfaceSupportToStruXML { get; set; }

        /// <summary>
        /// Assigns loads to StruXML.
        /// </summary>
        public bool AssignLoadsStruXML { get; set; } = true;

        /// <summary>
        /// Is simplified material model already calculated. This should not happen in 1.5.0 version.
        /// </summary>
        public bool IsSimplifiedMaterialModel { get; set; } = true;
    }
}
