/*
 * Project details keyed by a Guid. Name, numbers, description and annex are settable, while viewer
 * mode and file type are read-only through this interface.
 */
namespace Common.Models.ProjectInformation
{
	using System;
	using Common.DataModels;
	using Common.Enum;

	public interface IDefaultProjectInformation
	{
		Guid Guid { get; set; }

		string Name
		{
			get; set;		
		}

		string Number
		{
			get; set;
		}

		string DocumentNumber
		{
			get; set;
		}

		string Description
		{
			get; set;
		}

		NationalAnnexEnum NationalAnnex
		{
			get; set;
		}

		bool ViewerMode
		{
			get;
		}

		FileTypes FileType
		{
			get;
		}
	}
}
