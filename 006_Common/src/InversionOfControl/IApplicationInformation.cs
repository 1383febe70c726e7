namespace Common.InversionOfControl
{
    using System;

    /// <summary>
    /// This interface is used to set a common application information for the child applications.
    /// </summary>
    public interface IApplicationInformation
    {
        /// <summary>
        /// This is the name of the application. it should be given in the <see cref="IoCSetup"/>.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// This is the name for the software version. This should be easy to read and understand.
        /// It is shown in the bottom of the user interface.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// This is the name for the copyright.
        /// </summary>
        string Copyright { get; }

        /// <summary>
        /// This is the name for the icon.
        /// </summary>
        string Icon { get; set; }

        /// <summary>
        /// This should be set to the name of the company that was given when the license was created.
        /// It is used for the licensing management.
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// This should be set to the url name of the company. it will create a link to the company.
        /// </summary>
        string CompanyURL { get; }

        /// <summary>
        /// This is the date when the application were created.
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the application has a user manual.
        /// </summary>
        bool HasUserManual { get; set; }
    }
}
