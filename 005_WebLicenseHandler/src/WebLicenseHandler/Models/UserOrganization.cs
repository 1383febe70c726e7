/*
 * Holds a user's identity and organization as returned by the API; each property missing from the
 * JSON keeps its empty-string default.
 */
namespace WebLicenseHandler.Models
{
    public class UserOrganization
    {
        public string UserId { get; set; } = "";
        public string Email { get; set; } = "";
        public string Firstname { get; set; } = "";
        public string Lastname { get; set; } = "";
        public string OrganizationId { get; set; } = "";
        public string OrganizationName { get; set; } = "";
    }
}
