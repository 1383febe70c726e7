/*
 * Holds company, user, project and date values for the document. Each setter stores its argument
 * unchanged and returns the same instance so calls can be chained, and each getter returns the
 * stored value. Nothing is validated or defaulted, so each getter returns null until its setter
 * runs, and a later set overwrites an earlier one.
 */
using System;

namespace FluentPDF.Settings.ProjectInformation;

internal sealed class CompanyInformation : ICompanyInformation
{
    /// <summary>
    /// Strings are kept exactly as given, so both null and empty are possible. The contact table
    /// treats either one as absent through IsNullOrEmpty.
    /// </summary>
    private string companyName;
    private string companyAddress;
    /// <summary>
    /// Stored as a string, so leading zeros and letters are kept as typed.
    /// </summary>
    private string companyZipCode;
    private string companyTown;
    private string companyWebsite;
    private string companyLogoPath;
    private string userFullName;
    private string userInitials;
    private string userEmail;
    private string companyPhoneNumber;
    private string checkByUser;
    private string projectName;
    private string projectNumber;
    private string fileVersion;
    /// <summary>
    /// Nullable, so null means "not set"; each setter also accepts null to clear its value.
    /// </summary>
    private DateTime? customDate;
    private DateTime? revisionDate;

    public ICompanyInformation SetCompanyName(string inputCompanyName)
    {
        companyName = inputCompanyName;

        return this;
    }

    public ICompanyInformation SetCompanyAddress(string inputCompanyAddress)
    {
        companyAddress = inputCompanyAddress;

        return this;
    }

    public ICompanyInformation SetCompanyZipCode(string inputCompanyZipCode)
    {
        companyZipCode = inputCompanyZipCode;

        return this;
    }

    public ICompanyInformation SetCompanyTown(string inputCompanyTown)
    {
        companyTown = inputCompanyTown;

        return this;
    }

    public ICompanyInformation SetCompanyWebsite(string inputCompanyWebsite)
    {
        companyWebsite = inputCompanyWebsite;

        return this;
    }

    public ICompanyInformation SetCompanyLogoPath(string inputCompanyLogoPath)
    {
        companyLogoPath = inputCompanyLogoPath;

        return this;
    }

    public ICompanyInformation SetUserFullName(string inputUserFullName)
    {
        userFullName = inputUserFullName;

        return this;
    }

    public ICompanyInformation SetUserInitials(string inputUserInitials)
    {
        userInitials = inputUserInitials;

        return this;
    }

    public ICompanyInformation SetUserEmail(string inputUserEmail)
    {
        userEmail = inputUserEmail;

        return this;
    }

    public ICompanyInformation SetCompanyPhoneNumber(string inputCompanyPhoneNumber)
    {
        companyPhoneNumber = inputCompanyPhoneNumber;

        return this;
    }

    /// <summary>
    /// Writes checkByUser, which is read back through GetCheckedByUsed.
    /// </summary>
    public ICompanyInformation SetCheckedByUsed(string inputCheckByUser)
    {
        checkByUser = inputCheckByUser;

        return this;
    }

    public ICompanyInformation SetProjectName(string inputProjectName)
    {
        projectName = inputProjectName;

        return this;
    }

    public ICompanyInformation SetProjectNumber(string inputProjectNumber)
    {
        projectNumber = inputProjectNumber;

        return this;
    }

    /// <summary>
    /// The stored file version is read back through GetVersion, not a getter of the matching name.
    /// </summary>
    public ICompanyInformation SetFileVersion(string inputFileVersion)
    {
        fileVersion = inputFileVersion;

        return this;
    }

    public string GetCompanyName()
    {
        return companyName;
    }

    public string GetCompanyAddress()
    {
        return companyAddress;
    }

    public string GetCompanyZipCode()
    {
        return companyZipCode;
    }

    public string GetCompanyTown()
    {
        return companyTown;
    }

    public string GetCompanyWebsite()
    {
        return companyWebsite;
    }

    public string GetCompanyLogoPath()
    {
        return companyLogoPath;
    }

    public string GetUserFullName()
    {
        return userFullName;
    }

    public string GetUserInitials()
    {
        return userInitials;
    }

    public string GetUserEmail()
    {
        return userEmail;
    }

    public string GetCompanyPhoneNumber()
    {
        return companyPhoneNumber;
    }

    public string GetCheckedByUsed()
    {
        return checkByUser;
    }

    public string GetProjectName()
    {
        return projectName;
    }

    public string GetProjectNumber()
    {
        return projectNumber;
    }

    public string GetVersion()
    {
        return fileVersion;
    }

    /// <summary>
    /// Passing null clears a date set earlier.
    /// </summary>
    public ICompanyInformation SetCustomDate(DateTime? inputCustomDate)
    {
        customDate = inputCustomDate;

        return this;
    }

    public DateTime? GetCustomDate()
    {
        return customDate;
    }

    public ICompanyInformation SetRevisionDate(DateTime? inputRevisionDate)
    {
        revisionDate = inputRevisionDate;

        return this;
    }

    public DateTime? GetRevisionDate()
    {
        return revisionDate;
    }
}
