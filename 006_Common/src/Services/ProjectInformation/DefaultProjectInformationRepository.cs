/*
 * Holds the current project's metadata in private fields: name, number, document number,
 * description, national annex, viewer mode, file type and two optional dates. Each value has its
 * own getter and setter that read or overwrite one field, with no checks or change notification.
 * UpdateAllDefaultProjectInformation copies most values from a supplied object in one call.
 * GetAllDefaultProjectInformation builds a new object from the current fields.
 */
using Common.DataModels;
using Common.Enum;
using Common.Models.ProjectInformation;
using System;

namespace Common.Services.ProjectInformation
{
    public sealed class DefaultProjectInformationRepository : IDefaultProjectInformationRepository
    {
        private string projectName;
        private string projectNumber;
        private string documentNumber;
        private string projectDescription;
        private NationalAnnexEnum nationalAnnex;
        private bool viewerMode;
        private FileTypes fileType;
        /// <summary>
        /// customDate and revisionDate are only reached through their Get/Set methods. The bulk
        /// update and the bulk get both leave them out.
        /// </summary>
        private DateTime? customDate;
        private DateTime? revisionDate;

        /// <summary>
        /// When isSameFile is true the call does nothing, so every field keeps its previous value.
        /// </summary>
        public void UpdateAllDefaultProjectInformation(IDefaultProjectInformation defaultProjectInformation, bool isSameFile = false)
        {
            if (isSameFile)
            {
                return;
            }

            if (defaultProjectInformation == null)
            {
                // A null argument is replaced by a fresh DefaultProjectInformation(true), so the
                // fields take whatever values that new object carries.
                defaultProjectInformation = new DefaultProjectInformation(true);
            }

            projectName = defaultProjectInformation.Name;
            projectNumber = defaultProjectInformation.Number;
            documentNumber = defaultProjectInformation.DocumentNumber;
            projectDescription = defaultProjectInformation.Description;
            nationalAnnex = defaultProjectInformation.NationalAnnex;
            viewerMode = defaultProjectInformation.ViewerMode;
            // The two dates are not touched here, so they survive a bulk update unchanged.
            fileType = defaultProjectInformation.FileType;
        }

        public IDefaultProjectInformation GetAllDefaultProjectInformation()
        {
            // Viewer mode goes in through the constructor. FileType is not assigned, so the
            // returned object carries whatever FileType its constructor gives it rather than the
            // stored fileType.
            return new DefaultProjectInformation(GetIsInViewerMode())
            {
                Name = GetProjectName(),
                Number = GetProjectNumber(),
                DocumentNumber = GetVersionNumber(),
                Description = GetProjectDescription(),
                NationalAnnex = GetNationalAnnex()
            };
        }

        public FileTypes GetFileType()
        {
            return fileType;
        }

        public string GetProjectName()
        {
            return projectName;
        }

        public string GetProjectNumber()
        {
            return projectNumber;
        }

        /// <summary>
        /// GetVersionNumber and UpdateVersionNumber read and write the documentNumber field. The
        /// same value appears as DocumentNumber on the bulk objects.
        /// </summary>
        public string GetVersionNumber()
        {
            return documentNumber;
        }

        public string GetProjectDescription()
        {
            return projectDescription;
        }

        public NationalAnnexEnum GetNationalAnnex()
        {
            return nationalAnnex;
        }

        public bool GetIsInViewerMode()
        {
            return viewerMode;
        }

        public void UpdateProjectName(string projectName)
        {
            this.projectName = projectName;
        }

        public void UpdateProjectNumber(string projectNumber)
        {
            this.projectNumber = projectNumber;
        }

        public void UpdateVersionNumber(string documentNumber)
        {
            this.documentNumber = documentNumber;
        }

        public void UpdateProjectDescription(string projectDescription)
        {
            this.projectDescription = projectDescription;
        }

        public void UpdateNationalAnnex(NationalAnnexEnum nationalAnnex)
        {
            this.nationalAnnex = nationalAnnex;
        }

        public void UpdateIsInViewerMode(bool isInViewerMode)
        {
            viewerMode = isInViewerMode;
        }

        public void UpdateFileType(FileTypes fileType)
        {
            this.fileType = fileType;
        }

        public DateTime? GetCustomDate()
        {
            return customDate;
        }

        public void SetCustomDate(DateTime? value)
        {
            customDate = value;
        }

        public DateTime? GetRevisionDate()
        {
            return revisionDate;
        }

        public void SetRevisionDate(DateTime? value)
        {
            revisionDate = value;
        }
    }
}
