/*
 * Keeps the application's default settings in memory between a database load and an explicit save.
 * The constructor loads a WelveTiaDefaultSettings object from IDatabasePrefabSettings and builds a
 * separate print settings repository over the same database. Getters read that object directly.
 * Setters write it and raise a dirty flag only when a value actually changes, and Save writes the
 * whole object back only while that flag is set. SetAllOtherProjectInformation swaps in a whole
 * object, and GetAllOtherProjectInformation hands out a partial copy.
 */
using Common.Enum;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Settings;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.PrefabSettings;
using Domain.UnitOfWork.Repository.PrefabSettings.Print;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories
{
    /// <summary>
    /// This class manages the persistent store of the prefab settings
    /// </summary>
    public class PrefabSettingsRepository : IPrefabSettingsRepository
    {
        /// <summary>
        /// Supplies the settings at construction and receives them on Save. The same instance is
        /// also handed to the print settings repository.
        /// </summary>
        private readonly IDatabasePrefabSettings database;
        /// <summary>
        /// Working object that every getter reads and every setter writes. It reaches the database
        /// only when Save runs while settingsChanged is set.
        /// </summary>
        private WelveTiaDefaultSettings settings;

        /// <summary>
        /// Indicates that something has been changed since the last save
        /// </summary>
        private bool settingsChanged;

        /// <inheritdoc />
        public PrefabSettingsRepository(IDatabasePrefabSettings database)
        {
            this.database = database;

			SetAllOtherProjectInformation(null);
            // From here on, settings is the object returned by the database, and later getter and
            // setter calls work on that instance.
            settings = database.GetSettings();

            // The print settings get their own repository over the same database. Their changes do
            // not touch settingsChanged, and Save below does not write them.
            PrintSettings = new WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.PrefabSettings.Print
                .PrefabDefaultPrintSettingsRepository(database);

            // Freshly loaded values count as unchanged, so a Save straight after construction
            // writes nothing.
            settingsChanged = false;
        }

        /// <inheritdoc />
        public IPrefabDefaultPrintSettingsRepositoryRepository PrintSettings { get; }

        /// <inheritdoc />
        public void Save()
        {
            // Skips the write when no setter has altered a value since construction or since the
            // last completed save.
            if (!settingsChanged)
            {
                return;
            }

            // If database.Save throws, the next line is not reached and the flag stays set, so a
            // later Save tries again.
            database.Save(settings);
            settingsChanged = false;
        }

        /// <inheritdoc />
        public void SetAllOtherProjectInformation(WelveTiaDefaultSettings welveTiaDefaultSettings)
        {
            // A null argument is replaced by a new default instance, so settings is not null after
            // this call.
            if (welveTiaDefaultSettings == null)
            {
                welveTiaDefaultSettings = new WelveTiaDefaultSettings();
            }

			// The given object itself becomes the working store rather than being copied, so later
			// setters write into it. The swap does not set settingsChanged, so Save writes the new
			// object only after some setter changes a value.
			settings = welveTiaDefaultSettings;
        }

        /// <inheritdoc />
        public WelveTiaDefaultSettings GetAllOtherProjectInformation()
        {
            // Builds a fresh object that takes only the pinned-properties flag and the
            // new-features flag from the current settings. Every other property keeps whatever the
            // WelveTiaDefaultSettings constructor sets, and editing the result does not affect the
            // stored settings.
            return new WelveTiaDefaultSettings()
            {
                IsPropertiesPinnedEyeshot = GetIsPropertiesPinnedEyeshot(),
                ShowNewFeaturesDialog = GetShowNewFeaturesDialog()
            };
        }

        /// <inheritdoc />
        public MethodEnum GetMethod()
        {
            // The getters read straight from the working object, so they already reflect setter
            // calls that have not been saved.
            return settings.Method;
        }

        /// <inheritdoc />
        public SolutionEnum GetSolution()
        {
            return settings.Solution;
        }

        /// <inheritdoc />
        public bool GetAutomaticRecalculate()
        {
            return settings.AutomaticRecalculate;
        }

        /// <inheritdoc />
        public bool GetShowNewFeaturesDialog()
        {
            return settings.ShowNewFeaturesDialog;
        }

        /// <inheritdoc />
        public string GetLastOpenedPrefabVersion()
        {
            return settings.LastOpenedPrefabVersion;
        }

        /// <inheritdoc />
        public NationalAnnexEnum GetNationalAnnex()
        {
            return settings.NationalAnnex;
        }

        /// <inheritdoc />
        public bool GetIsPropertiesPinnedEyeshot()
        {
            return settings.IsPropertiesPinnedEyeshot;
        }

        /// <inheritdoc />
        public bool GetIsGeneralInformationExpandedEyeshot()
        {
            return settings.IsGeneralInformationExpandedEyeshot;
        }

        /// <inheritdoc />
        public bool GetIsLocationExpandedEyeshot()
        {
            return settings.IsLocationExpandedEyeshot;
        }

        /// <inheritdoc />
        public bool GetIsGeometryExpandedEyeshot()
        {
            // Reads IsGeometryInformationExpandedEyeshot, whose property name differs from the
            // method name.
            return settings.IsGeometryInformationExpandedEyeshot;
        }

        /// <inheritdoc />
        public bool GetIsMaterialExpandedEyeshot()
        {
            return settings.IsMaterialExpandedEyeshot;
        }

        /// <inheritdoc />
        public bool GetIsCalculationExpandedEyeshot()
        {
            return settings.IsCalculationExpandedEyeshot;
        }

        /// <inheritdoc />
        public bool GetAssignLoadsStruXML()
        {
            return settings.AssignLoadsStruXML;
        }

        /// <inheritdoc />
        public bool GetAddPointSupportToStruXML()
        {
            return settings.AddPointSupportToStruXML;
        }

        /// <inheritdoc />
        public bool GetAddLineSupportToStruXML()
        {
            return settings.AddLineSupportToStruXML;
        }

        /// <inheritdoc />
        public bool GetAddSurfaceSupportToStruXML()
        {
            return settings.AddSurfaceSupportToStruXML;
        }

        /// <summary>
        /// Every setter follows the same pattern: raise settingsChanged only when the new value
        /// differs, then assign anyway. Nothing here lowers the flag. For example, with
        /// IsPropertiesPinnedEyeshot true, calling false and then true leaves the value as it
        /// started but the flag still set, so Save writes.
        /// </summary>
        public void SetIsPropertiesPinnedEyeshot(bool isPropertiesPinnedEyeshot)
        {
            if (isPropertiesPinnedEyeshot != settings.IsPropertiesPinnedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsPropertiesPinnedEyeshot = isPropertiesPinnedEyeshot;
        }

        public void SetIsGeneralInformationExpandedEyeshot(bool isGeneralInformationEyeshot)
        {
            if (isGeneralInformationEyeshot != settings.IsGeneralInformationExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsGeneralInformationExpandedEyeshot = isGeneralInformationEyeshot;
        }

        public void SetIsGeometryExpandedEyeshot(bool isGeometryExpandedEyeshot)
        {
            if (isGeometryExpandedEyeshot != settings.IsGeometryInformationExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsGeometryInformationExpandedEyeshot = isGeometryExpandedEyeshot;
        }

        public void SetIsLocationExpandedEyeshot(bool isLocationExpandedEyeshot)
        {
            if (isLocationExpandedEyeshot != settings.IsLocationExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsLocationExpandedEyeshot = isLocationExpandedEyeshot;
        }

        public void SetIsCalculationExpandedEyeshot(bool isCalculationExpandedEyeshot)
        {
            if (isCalculationExpandedEyeshot != settings.IsCalculationExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsCalculationExpandedEyeshot = isCalculationExpandedEyeshot;
        }

        public void SetAutomaticRecalculate(bool automaticRecalculate)
        {
            if (automaticRecalculate != settings.AutomaticRecalculate)
            {
                settingsChanged = true;
            }

            settings.AutomaticRecalculate = automaticRecalculate;
        }

        /// <summary>
        /// Enum values compare by their underlying number, so passing the value already stored
        /// leaves the flag as it is.
        /// </summary>
        public void SetMethod(MethodEnum method)
        {
            if (method != settings.Method)
            {
                settingsChanged = true;
            }

            settings.Method = method;
        }

        public void SetSolution(SolutionEnum solution)
        {
            if (solution != settings.Solution)
            {
                settingsChanged = true;
            }

            settings.Solution = solution;
        }

        public void SetShowNewFeaturesDialog(bool showDialog)
        {
            if (showDialog != settings.ShowNewFeaturesDialog)
            {
                settingsChanged = true;
            }

            settings.ShowNewFeaturesDialog = showDialog;
        }

        public void SetLastOpenedPrefabVersion(string version)
        {
            // String != compares contents rather than references. Going from null to an empty
            // string, or the reverse, still counts as a change.
            if (version != settings.LastOpenedPrefabVersion)
            {
                settingsChanged = true;
            }

            settings.LastOpenedPrefabVersion = version;
        }

        public void SetNationalAnnex(NationalAnnexEnum nationalAnnex)
        {
            if (nationalAnnex != settings.NationalAnnex)
            {
                settingsChanged = true;
            }

            settings.NationalAnnex = nationalAnnex;
        }

        public void SetIsMaterialExpandedEyeshot(bool isMaterialExpandedEyeshot)
        {
            if (isMaterialExpandedEyeshot != settings.IsMaterialExpandedEyeshot)
            {
                settingsChanged = true;
            }

            settings.IsMaterialExpandedEyeshot = isMaterialExpandedEyeshot;
        }

        public void SetAssignLoadsStruXML(bool assignLoadsStruXML)
        {
            if (assignLoadsStruXML != settings.AssignLoadsStruXML)
            {
                settingsChanged = true;
            }

            settings.AssignLoadsStruXML = assignLoadsStruXML;
        }

        /// <summary>
        /// Writes AddPointSupportToStruXML, the property that GetAddPointSupportToStruXML reads.
        /// </summary>
        public void SetPointSupportToStruXML(bool value)
        {
            if (value != settings.AddPointSupportToStruXML)
            {
                settingsChanged = true;
            }

            settings.AddPointSupportToStruXML = value;
        }

        /// <summary>
        /// Writes AddLineSupportToStruXML, the property that GetAddLineSupportToStruXML reads.
        /// </summary>
        public void SetLineSupportToStruXML(bool value)
        {
            if (value != settings.AddLineSupportToStruXML)
            {
                settingsChanged = true;
            }

            settings.AddLineSupportToStruXML = value;
        }

        /// <summary>
        /// Writes AddSurfaceSupportToStruXML, the property that GetAddSurfaceSupportToStruXML
        /// reads.
        /// </summary>
        public void SetSurfaceSupportToStruXML(bool value)
        {
            if (value != settings.AddSurfaceSupportToStruXML)
            {
                settingsChanged = true;
            }

            settings.AddSurfaceSupportToStruXML = value;
        }

        public bool GetIsSimplifiedMaterialModel()
        {
            return settings.IsSimplifiedMaterialModel;
        }

        /// <summary>
        /// Follows the same compare-then-assign pattern, so only a real change to
        /// IsSimplifiedMaterialModel makes the next Save write.
        /// </summary>
        public void SetIsSimplifiedMaterialModel(bool value)
        {
            if (value != settings.IsSimplifiedMaterialModel)
            {
                settingsChanged = true;
            }

            settings.IsSimplifiedMaterialModel = value;
        }
    }
}
