/*
 * Loads the project's name, number, version, description, national annex and optional custom and
 * revision dates from the injected repository once, at construction, and exposes them for binding.
 * The text and annex setters, and the two date setters, write each change back to the repository
 * after raising PropertyChanged. MultipleAnnexes and the two Use flags are not persisted
 * themselves. Turning a Use flag off clears its date, and that persists null. The viewer-mode flag
 * is read once and cannot be set afterwards.
 */
using Common.Enum;
using System;
using System.Collections.Generic;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services.ProjectInformation;
using Common.ViewModels.Base;

namespace Common.ViewModels.Pages
{
	public sealed class DefaultProjectViewModel : BaseViewModel
	{
		private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;

		public DefaultProjectViewModel(IDefaultProjectInformationRepository defaultProjectInformationRepository,
			ISupportedLanguages supportedLanguages)
		{
			this.defaultProjectInformationRepository = defaultProjectInformationRepository;

			// Both values are read once here, so this view model keeps them as they were at
			// construction.
			IsPrefabInViewerMode = defaultProjectInformationRepository.GetIsInViewerMode();
			MultipleAnnexes = supportedLanguages.MultipleAnnexes;

			// These assignments go through the setters, so each loaded value that differs from the
			// field's default is written straight back to the repository unchanged. The default is
			// null for the strings and the enum's default value for the annex.
			ProjectName = this.defaultProjectInformationRepository.GetProjectName();
			ProjectNumber = this.defaultProjectInformationRepository.GetProjectNumber();
			VersionNumber = this.defaultProjectInformationRepository.GetVersionNumber();
			ProjectDescription = this.defaultProjectInformationRepository.GetProjectDescription();
			NationalAnnex = this.defaultProjectInformationRepository.GetNationalAnnex();

			// The dates are assigned to their backing fields, bypassing the setters, so loading
			// them neither raises PropertyChanged nor calls SetCustomDate or SetRevisionDate. Each
			// Use flag starts true exactly when a stored date exists.
			customDate = this.defaultProjectInformationRepository.GetCustomDate();
			useCustomDate = customDate.HasValue;

			revisionDate = this.defaultProjectInformationRepository.GetRevisionDate();
			useRevisionDate = revisionDate.HasValue;
		}

		public bool IsPrefabInViewerMode { get; }

		private bool multipleAnnexes;
		public bool MultipleAnnexes
		{
			get => multipleAnnexes;
			set
			{
				if (multipleAnnexes == value)
				{
					return;
				}
				
				multipleAnnexes = value;
				
				OnPropertyChanged(nameof(MultipleAnnexes));
			}
		}

		/// <summary>
		/// Resolved from the container on every read, so each binding evaluation gets a new
		/// enumeration of the registered annexes.
		/// </summary>
		public IEnumerable<INationalAnnex> NationalAnnexes => IoC.GetAll<INationalAnnex>();

		private string projectName;
		public string ProjectName
		{
			get => projectName;
			set
			{
				// string.Equals compares ordinally, so a change only in letter case still counts
				// as a change and is persisted.
				if (string.Equals(projectName, value))
				{
					return;
				}

				projectName = value;

				// The event is raised before the repository write, so bound views already show the
				// new value when UpdateProjectName runs.
				OnPropertyChanged(nameof(ProjectName));
				
				defaultProjectInformationRepository.UpdateProjectName(ProjectName);
			}
		}

		private string projectNumber;
		public string ProjectNumber
		{
			get => projectNumber;
			set
			{
				if (string.Equals(projectNumber, value))
				{
					return;
				}

				projectNumber = value;

				OnPropertyChanged(nameof(ProjectNumber));
				
				defaultProjectInformationRepository.UpdateProjectNumber(ProjectNumber);
			}
		}

		private string versionNumber;
		public string VersionNumber
		{
			get => versionNumber;
			set
			{
				if (string.Equals(versionNumber, value))
				{
					return;
				}

				versionNumber = value;

				OnPropertyChanged(nameof(VersionNumber));
				
				// Passes the field rather than the property, as the other setters do; at this
				// point both hold the same value.
				defaultProjectInformationRepository.UpdateVersionNumber(versionNumber);
			}
		}

		private string projectDescription;
		public string ProjectDescription
		{
			get => projectDescription;
			set
			{
				if (string.Equals(projectDescription, value))
				{
					return;
				}

				projectDescription = value;

				OnPropertyChanged(nameof(ProjectDescription));
				
				defaultProjectInformationRepository.UpdateProjectDescription(ProjectDescription);
			}
		}

		private NationalAnnexEnum nationalAnnex;
		public NationalAnnexEnum NationalAnnex
		{
			get => nationalAnnex;
			set
			{
				if (nationalAnnex == value)
				{
					return;
				}

				nationalAnnex = value;

				OnPropertyChanged(nameof(NationalAnnex));
				
				// The annex change is persisted whether it comes from the constructor's load or
				// from the view.
				defaultProjectInformationRepository.UpdateNationalAnnex(NationalAnnex);
			}
		}

		private bool useCustomDate;
		public bool UseCustomDate
		{
			get => useCustomDate;
			set
			{
				if (useCustomDate == value)
				{
					return;
				}

				useCustomDate = value;

				OnPropertyChanged(nameof(UseCustomDate));

				// Turning the flag off clears the date through its setter, which persists null.
				// Turning it on stores nothing until a date is entered.
				if (value == false)
				{
					CustomDate = null;
				}
			}
		}

		private DateTime? customDate;
		public DateTime? CustomDate
		{
			get => customDate;
			set
			{
				// Nullable.Equals treats two nulls as equal and otherwise compares the values, so
				// clearing an already empty date makes no repository call.
				if (Nullable.Equals(customDate, value))
				{
					return;
				}

				customDate = value;

				OnPropertyChanged(nameof(CustomDate));
				
				// value is null when the date is cleared, including when UseCustomDate is switched
				// off.
				defaultProjectInformationRepository.SetCustomDate(value);
			}
		}

		private bool useRevisionDate;
		public bool UseRevisionDate
		{
			get => useRevisionDate;
			set
			{
				if (useRevisionDate == value)
				{
					return;
				}

				useRevisionDate = value;

				OnPropertyChanged(nameof(UseRevisionDate));

				// Same rule as UseCustomDate: switching off clears RevisionDate, whose setter
				// persists null.
				if (value == false)
				{
					RevisionDate = null;
				}
			}
		}

		private DateTime? revisionDate;
		public DateTime? RevisionDate
		{
			get => revisionDate;
			set
			{
				if (Nullable.Equals(revisionDate, value))
				{
					return;
				}

				revisionDate = value;

				OnPropertyChanged(nameof(RevisionDate));
				
				// Only a real change reaches the repository, because equal values returned early
				// above.
				defaultProjectInformationRepository.SetRevisionDate(value);
			}
		}
	}
}
