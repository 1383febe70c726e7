/*
 * Builds the project-level information record for a StruXML import. Convert turns the database's
 * country code into a national annex, parses the project guid and reads the source version from
 * the path service for the configured file name. It copies the remaining options from the prefab
 * settings and other-project-information repositories. The result is a new object on each call,
 * and nothing is stored in the service.
 */
using System;
using Common.Enum;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Services.Paths;
using Domain.UnitOfWork;
using PribeDex.Interop.StruXml.Data;

namespace PREFAB.Implementations.Converter.StruXML
{
    public class ProjectInformationConverterService : IProjectInformationConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly IUnitOfWork unitOfWork;
        private readonly IFileLocations fileLocations;
        private readonly IPathService pathService;

        public ProjectInformationConverterService(
            IDatabaseStruXML databaseStruXML, 
            IUnitOfWork unitOfWork,
            IFileLocations fileLocations, 
            IPathService pathService)
        {
            this.databaseStruXML = databaseStruXML;
            this.unitOfWork = unitOfWork;
            this.fileLocations = fileLocations;
            this.pathService = pathService;
        }

        public IOtherProjectInformation Convert()
        {
            var eurocode = databaseStruXML.GetDatabase().Country;
            // Common is the fallback. It stays in place for any country other than DK, NO or SE.
            var nationalAnnex = NationalAnnexEnum.Common;

            switch (eurocode)
            {
                case Eurocodetype.DK:
                    nationalAnnex = NationalAnnexEnum.Denmark;
                    break;
                case Eurocodetype.NO:
                    nationalAnnex = NationalAnnexEnum.Norway;
                    break;
                case Eurocodetype.SE:
                    nationalAnnex = NationalAnnexEnum.Sweden;
                    break;
                default:
                    break;
            }

            // The project guid string must parse as a Guid, otherwise the constructor throws
            // FormatException. The method, solution and the four StruXML assignment and support
            // flags come from the prefab settings. The automatic recalculation flag comes from the
            // other-project-information repository.
            return new OtherProjectInformation
            {
                Method = unitOfWork.PrefabSettingsRepository.GetMethod(),
                Solution = unitOfWork.PrefabSettingsRepository.GetSolution(),
                Guid = new Guid(databaseStruXML.GetProjectGuid()),
                NationalAnnex = nationalAnnex,
                SourceSoftware = pathService.GetVersion(fileLocations.FEMDesignFileName).ToString(),
                AssignLoadsStruXML = unitOfWork.PrefabSettingsRepository.GetAssignLoadsStruXML(),
                AddPointSupportToStruXML = unitOfWork.PrefabSettingsRepository.GetAddPointSupportToStruXML(),
                AddLineSupportToStruXML = unitOfWork.PrefabSettingsRepository.GetAddLineSupportToStruXML(),
                AddSurfaceSupportToStruXML = unitOfWork.PrefabSettingsRepository.GetAddSurfaceSupportToStruXML(),
                IsSimplifiedMaterialModel = unitOfWork.PrefabSettingsRepository.GetIsSimplifiedMaterialModel(),
                AutomaticRecalculate = unitOfWork.OtherProjectInformationRepository.GetAutomaticRecalculate()
            };
        }

    }
}
