/*
 * Builds the file-type filters offered for opening and saving. Import always returns the same
 * three entries. Export depends on whether the project is in viewer mode and whether a viewer
 * licence is activated.
 */
using Common.FileManagement.SupportedFile;
using System.Collections.Generic;
using Common.DataModels;
using Common.Services.ProjectInformation;
using Domain.Language.FileSupport;
using Domain.License;

namespace PREFAB.Implementations.Common.FileManagement.SupportedFile
{
	public class SupportedFileTypes : ISupportedFileTypes
	{
		private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;
		private readonly IViewerModeResolver viewerModeResolver;
		private readonly FileSupportLanguage fileSupportLanguage = new FileSupportLanguage();

		public SupportedFileTypes(IDefaultProjectInformationRepository defaultProjectInformationRepository, IViewerModeResolver viewerModeResolver)
		{
			this.defaultProjectInformationRepository = defaultProjectInformationRepository;
			this.viewerModeResolver = viewerModeResolver;
		}

		/// <summary>
		/// Extensions are listed without dots and in mixed case, and a new list is built on every
		/// call.
		/// </summary>
		public IEnumerable<global::Common.FileManagement.SupportedFile.SupportedFile> Import()
		{
			return new List<global::Common.FileManagement.SupportedFile.SupportedFile>
			{
				// The first entry is the combined filter. Its extensions must stay the union of
				// the entries below it. The .pfp and .prefab entries are tagged StruXML here,
				// but ReadFile decides the real type from the licence.
				new global::Common.FileManagement.SupportedFile.SupportedFile { FileType = FileTypes.StruXML, Name = fileSupportLanguage.AllSupportedFiles, Extensions = new List<string> { "PREFAB", "pfp", "strFEM" } },
				new global::Common.FileManagement.SupportedFile.SupportedFile { FileType = FileTypes.StruXML, Name = "PREFAB", Extensions = new List<string> { "PREFAB", "pfp" } },
				new global::Common.FileManagement.SupportedFile.SupportedFile { FileType = FileTypes.strFEM, Name = "FEM-Design Calculation", Extensions = new List<string> { "strFEM" } }
				
			};
		}

		/// <summary>
		/// Starts empty and adds up to two entries, both of which save with the PREFAB extension.
		/// </summary>
		public IEnumerable<global::Common.FileManagement.SupportedFile.SupportedFile> Export()
		{
			List<global::Common.FileManagement.SupportedFile.SupportedFile> exportFiles = new List<global::Common.FileManagement.SupportedFile.SupportedFile>();
			// Outside viewer mode, a full PREFAB save is offered.
			if (!defaultProjectInformationRepository.GetIsInViewerMode())
			{
				exportFiles.Add(new global::Common.FileManagement.SupportedFile.SupportedFile { FileType = FileTypes.PREFAB, Name = "PREFAB", Extensions = new List<string> { "PREFAB" } });
			}

			// Checked independently of the first condition. With a viewer licence outside viewer
			// mode both entries appear; in viewer mode without one the list stays empty.
			if (viewerModeResolver.IsViewerLicenseActivated())
			{
				exportFiles.Add(new global::Common.FileManagement.SupportedFile.SupportedFile { FileType = FileTypes.ViewerMode, Name = "ViewerMode", Extensions = new List<string> { "PREFAB" } });
			}

			return exportFiles;
		}
	}
}
