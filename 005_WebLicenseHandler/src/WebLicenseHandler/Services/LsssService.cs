/*
 * Fetches settings for the slascone service from a web API with a bearer token. The relative path
 * is resolved against the injected HttpClient's BaseAddress. A non-success status throws
 * HttpRequestException, and a body that deserializes to null throws a plain Exception, so callers
 * receive either settings or an exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Common.InversionOfControl.Base;
using LicenseSystemLibrary.Desktop.Models;
using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace WebLicenseHandler.Services
{
    public class LsssService : ILsssService
    {
        private readonly HttpClient httpClient;
        public LsssService(HttpClient httpClient)
        {
            this.httpClient = httpClient;
        }

        public async Task<SlasconeSettings> GetLsssDataAsync(string token)
        {
            using var request = new HttpRequestMessage(HttpMethod.Get, "settings/PREFAB");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

            var response = await httpClient.SendAsync(request)
                .ConfigureAwait(false);

            response.EnsureSuccessStatusCode();

            var data = await response.Content
                .ReadFromJsonAsync<SlasconeSettings>()
                .ConfigureAwait(false);

            return data ?? throw new Exception("Failed to retrieve LSSS data.");
        }
    }
}
