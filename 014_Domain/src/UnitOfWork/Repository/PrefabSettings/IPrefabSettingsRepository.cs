/*
 * Declares a settings store with an argument-less Save. It holds project defaults as one
 * WelveTiaDefaultSettings object; method, solution, national annex and automatic recalculation
 * defaults; a new-features dialog flag and a last opened version string; StruXML export flags;
 * panel pin and expand states; and a nested print settings repository.
 */
using Domain.UnitOfWork.Repository.PrefabSettings.Print;
using Domain.Models.Settings;
using System;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork.Repository.Eyeshot;

namespace Domain.UnitOfWork.Repository.PrefabSettings
{
    public interface IPrefabSettingsRepository
    {
        /// <summary>
        /// Exposed as a get-only property, so the print defaults are reached through this object.
        /// </summary>
        IPrefabDefaultPrintSettingsRepositoryRepository PrintSettings { get; }
        void Save();


        /// <summary>
        /// The parameter is named otherProjectInformation but is typed WelveTiaDefaultSettings, the
        /// same type the getter below returns.
        /// </summary>
        void SetAllOtherProjectInformation(WelveTiaDefaultSettings otherProjectInformation);

        WelveTiaDefaultSettings GetAllOtherProjectInformation();

        MethodEnum GetMethod();

        SolutionEnum GetSolution();

        bool GetAutomaticRecalculate();

        bool GetShowNewFeaturesDialog();

        string GetLastOpenedPrefabVersion();

        Common.Enum.NationalAnnexEnum GetNationalAnnex();

        /// <summary>
        /// Six panel state flags; each has a setter further down, though not in the same order.
        /// </summary>
        bool GetIsPropertiesPinnedEyeshot();
        bool GetIsGeneralInformationExpandedEyeshot();
        bool GetIsLocationExpandedEyeshot();
        bool GetIsGeometryExpandedEyeshot();
        bool GetIsMaterialExpandedEyeshot();
        bool GetIsCalculationExpandedEyeshot();
        bool GetAssignLoadsStruXML();

        /// <summary>
        /// These getters carry an Add prefix that their setters drop. For example,
        /// SetPointSupportToStruXML pairs with GetAddPointSupportToStruXML.
        /// </summary>
        bool GetAddPointSupportToStruXML();
        bool GetAddLineSupportToStruXML();
        bool GetAddSurfaceSupportToStruXML();

        void SetIsPropertiesPinnedEyeshot(bool isPropertiesPinnedEyeshot);
        void SetIsGeneralInformationExpandedEyeshot(bool isGeneralInformationEyeshot);
        void SetIsGeometryExpandedEyeshot(bool isGeometryExpandedEyeshot);
        void SetIsLocationExpandedEyeshot(bool isLocationExpandedEyeshot);
        void SetIsCalculationExpandedEyeshot(bool isLocationExpandedEyeshot);

        void SetAutomaticRecalculate(bool automaticRecalculate);
        void SetMethod(MethodEnum method);
        void SetSolution(SolutionEnum solution);
        void SetShowNewFeaturesDialog(bool showDialog);
        void SetLastOpenedPrefabVersion(string version);
        void SetNationalAnnex(Common.Enum.NationalAnnexEnum nationalAnnex);
        void SetIsMaterialExpandedEyeshot(bool isMaterialExpandedEyeshot);

        void SetAssignLoadsStruXML(bool assignLoadsStruXML);

        void SetPointSupportToStruXML(bool value);
        void SetLineSupportToStruXML(bool value);
        void SetSurfaceSupportToStruXML(bool value);
        bool GetIsSimplifiedMaterialModel();
        void SetIsSimplifiedMaterialModel(bool value);
    }
}
