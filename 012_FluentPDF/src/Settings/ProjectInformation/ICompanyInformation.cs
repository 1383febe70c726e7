/*
 * Stores text fields for the company, the user and the project, plus two optional dates. Each
 * setter returns this interface so calls can chain.
 */
using System;

namespace FluentPDF.Settings.ProjectInformation
{
    public interface ICompanyInformation
    {
        ICompanyInformation SetCompanyName(string companyName);
        ICompanyInformation SetCompanyAddress(string companyAddress);
        ICompanyInformation SetCompanyZipCode(string companyZipCode);
        ICompanyInformation SetCompanyTown(string companyTown);
        ICompanyInformation SetCompanyWebsite(string companyWebsite);
        ICompanyInformation SetCompanyLogoPath(string companyLogoPath);
        ICompanyInformation SetUserFullName(string userFullName);
        ICompanyInformation SetUserInitials(string userInitials);
        ICompanyInformation SetUserEmail(string userEmail);
        ICompanyInformation SetCompanyPhoneNumber(string inputCompanyPhoneNumber);

        ICompanyInformation SetCheckedByUsed(string checkByUser);

        /// <summary>
        /// The project fields share the same chain as the company and user fields.
        /// </summary>
        ICompanyInformation SetProjectName(string projectName);
        ICompanyInformation SetProjectNumber(string projectNumber);
        ICompanyInformation SetFileVersion(string fileVersion);

        /// <summary>
        /// Getters match the setters one-to-one, except that the file version is read with
        /// GetVersion.
        /// </summary>
        string GetCompanyName();
        string GetCompanyAddress();
        string GetCompanyZipCode();
        string GetCompanyTown();
        string GetCompanyWebsite();
        string GetCompanyLogoPath();
        string GetUserFullName();
        string GetUserInitials();
        string GetUserEmail();
        string GetCompanyPhoneNumber();
        string GetCheckedByUsed();

        string GetProjectName();
        string GetProjectNumber();
        string GetVersion();

        /// <summary>
        /// The custom date is nullable, so null is accepted and the getter can return null.
        /// </summary>
        ICompanyInformation SetCustomDate(DateTime? customDate);
        DateTime? GetCustomDate();

        /// <summary>
        /// The revision date follows the same nullable pattern as the custom date.
        /// </summary>
        ICompanyInformation SetRevisionDate(DateTime? revisionDate);
        DateTime? GetRevisionDate();

    }
}
