/*
 * Asks a remote endpoint, through an API Gateway client without authentication, for the current
 * license files related to a given license file. The source file is serialized to minimal JSON and
 * posted. A failed request, a non-200 status or a missing body yields an empty list after an
 * informational log line. A successful body is parsed as a JSON array of license files.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using iText.Commons;
using iText.Commons.Utils;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting;
using iText.Licensing.Base.Util;
using iText.Licensing.Remote.Apigateway;

namespace iText.Licensing.Base.Storage {
    /// <summary>
    /// Default implementation of
    /// <see cref="ILicenseFileStorageClient"/>,
    /// that is based on <c>AWS API Gateway</c> call.
    /// </summary>
    internal sealed class RemoteLicenseFileStorageClient : ILicenseFileStorageClient {
        private static readonly ILogger LOGGER = ITextLogManager.GetLogger(typeof(RemoteLicenseFileStorageClient));

        private const int HTTP_OK_STATUS = 200;
        private const String AWS_API_LICENSE_UPDATE_HOST = "sdk-login.licensing.example";
        private const String AWS_API_LICENSE_UPDATE_PATH_PATH = "/v1/license-update";

        private readonly ApiGatewayClient updateLicenseRequestClient;

        internal RemoteLicenseFileStorageClient() {
            // Host and path are fixed, and requests carry no credentials.
            updateLicenseRequestClient = AwsResourcesCreator.CreateApiGatewayClientWithoutAuth(
                    AWS_API_LICENSE_UPDATE_HOST, AWS_API_LICENSE_UPDATE_PATH_PATH);
        }

        public IList<LicenseFile> GetLicenseFilesFromStorage(LicenseFile sourceLicenseFile) {
            String requestBody = JsonUtil.SerializeToMinimalString(sourceLicenseFile);
            ApiGatewayResponse response = null;
            try {
                response = updateLicenseRequestClient.MakePostRequest(requestBody);
            } catch (Exception) {
            }
            if (response == null || response.GetStatus() != HTTP_OK_STATUS || response.GetBody() == null) {
                LOGGER.LogInformation("Exception during http request to license file remote storage.");
                return JavaCollectionsUtil.EmptyList<LicenseFile>();
            }
            // The body is expected to be a JSON array of license files.
            return JavaUtil.ArraysAsList(
                    JsonUtil.DeserializeFromString<LicenseFile[]>(response.GetBody()));
        }
    }
}
