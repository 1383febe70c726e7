/*
 * Declares access to project-level information in two styles. One is a whole
 * IOtherProjectInformation object, read at once or written through
 * UpdateAllOtherProjectInformation. The other is a get/set pair per field, such as the Guid,
 * source software, method and solution enums, national annex, read time and the StruXML export
 * flags.
 */
using Domain.Models.Dimension.ProjectInformation;
using System;
using Domain.DataTransferObject.Enums;
using Ninject;

namespace Domain.UnitOfWork.Repository
{
    public interface IOtherProjectInformationRepository
    {
        /// <summary>
        /// isSameFile is optional and defaults to false when a caller passes only the object.
        /// </summary>
        void UpdateAllOtherProjectInformation(IOtherProjectInformation otherProjectInformation,
            bool isSameFile = false);
        bool GetIsCalculated();

        /// <summary>
        /// Declared without a matching setter in this interface, unlike the other flags.
        /// </summary>
        bool IsPlasticOptimized();
        IOtherProjectInformation GetAllOtherProjectInformation();

        System.Guid GetGuid();

        string GetSourceSoftware();
        string GetControlledByUser();
        MethodEnum GetMethodEnum();
        SolutionEnum GetSolutionEnum();
        Common.Enum.NationalAnnexEnum GetNationalAnnex();
        DateTime GetReadTime();
        /// <summary>
        /// Each of the four StruXML flags has a setter below with the same name after the Set
        /// prefix.
        /// </summary>
        bool GetAssignLoadToStruXML();
        bool GetAddPointSupportToStruXML();
        bool GetAddLineSupportToStruXML();
        bool GetAddSurfaceSupportToStruXML();

        bool GetAutomaticRecalculate();


        void SetGuid(Guid guid);
        void SetIsCalculated(bool isCalculatedInPREFAB);
        void SetSourceSoftware(string sourceSoftware);
        void SetControlledByUser(string controlledByUser);
        void SetMethodEnum(MethodEnum method);
        void SetSolutionEnum(SolutionEnum solution);
        void SetNationalAnnex(Common.Enum.NationalAnnexEnum nationalAnnexEnum);
        void SetReadTime(DateTime readTime);
        void SetAssignLoadToStruXML(bool value);
        void SetAddPointSupportToStruXML(bool value);
        void SetAddLineSupportToStruXML(bool value);
        void SetAddSurfaceSupportToStruXML(bool value);
        void SetAutomaticRecalculate(bool value);
        bool GetIsSimplifiedMaterialModel();
        void SetIsSimplifiedMaterialModel(bool value);
    }
}
