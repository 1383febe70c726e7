using System.ComponentModel;

namespace Domain.License
{
    /// <summary>
    /// All license options <br/>
    /// Lic file may contain multiple prefab license options
    /// </summary>
    /// <remarks>
    /// They DO have to match OEM license option name in order for import to work
    /// </remarks>
    public enum LicenseType
    { 
        /// <summary>
        /// The Description text, not the member name, is matched against the license option.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// For this version of the enum to work HASP_NETCLIENT_API_VERSION has to be set to something later than OCT2018<br/>
        /// Both this enum and HASP_NETCLIENT_API_VERSION macro were implemented during the development of the 2025 version
        /// </summary>
        [Description("F_Prefab")]
        Full = 1,
        
        /// <summary>
        /// Viewer and Educational follow the same naming as Full.
        /// </summary>
        [Description("F_Prefab_Viewer")]
        Viewer = 2,
        
        [Description("F_Prefab_Student")]
        Educational = 3
    }

    
}
