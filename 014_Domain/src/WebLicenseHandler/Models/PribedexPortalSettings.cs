/*
 * Reads the domain, client id and audience from the application settings and replaces each one
 * that is missing or empty with a built-in default. The values are read once in the constructor,
 * and their setters are private.
 */
using System.Configuration;

namespace WebLicenseHandler.Models
{
    public class PribedexPortalSettings
    {
        public string Domain { get; private set; }
        public string ClientId { get; private set; }
        public string Audience { get; private set; }

        /// <summary>
        /// Creates a new instance of <see cref="PribedexPortalSettings"/>.
        /// </summary>
        public PribedexPortalSettings()
        {
            Domain = ConfigurationManager.AppSettings["domain"];
            ClientId = ConfigurationManager.AppSettings["clientId"];
            Audience = ConfigurationManager.AppSettings["audience"];
            // IsNullOrEmpty treats an empty setting the same as a missing key, so both get the
            // default.
            if (string.IsNullOrEmpty(Domain))
            {
                Domain = "auth.portal.example";
            }
            if (string.IsNullOrEmpty(ClientId))
            {
                ClientId = "YOUR_CLIENT_ID";
            }
            if (string.IsNullOrEmpty(Audience))
            {
                Audience = "https://license-settings.portal.example/";
            }
        }

    }
}
