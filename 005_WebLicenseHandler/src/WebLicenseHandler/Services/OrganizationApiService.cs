/*
 * Fetches the caller's user and organization record from the "users/me" endpoint with a bearer
 * token. A 404 returns null, meaning the user has no record; any other non-success status throws
 * HttpRequestException. The relative path is resolved against the injected HttpClient's
 * BaseAddress.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Common.InversionOfControl.Base;
using Common.Models;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using WebLicenseHandler.Models;

namespace WebLicenseHandler.Services
{
    public class OrganizationApiService : IOrganizationApiService
    {
        private readonly HttpClient httpClient;
        public OrganizationApiService(HttpClient httpClient)
        {
            this.httpClient = httpClient;
        }

        public async Task<UserOrganization?> GetMyOrganizationAsync(string token)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "users/me");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

            var response = await httpClient.SendAsync(request);
            if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                return null;
            }
            response.EnsureSuccessStatusCode();

            // A JSON body of null also yields null here.
            return await response.Content.ReadFromJsonAsync<UserOrganization>();
        }
    }
}
