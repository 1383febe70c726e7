using System;
using iText.Licensing.Base.Reporting;
using iText.Licensing.Remote.Apigateway;

namespace iText.Licensing.Base.Reporting.Serverstatus {
    /// <summary>
    /// Asks the remote licence server's health endpoint how it is: an answer of 200 is healthy, a
    /// 5xx answer is a fault on the server's side, no answer is a fault on this side.
    /// </summary>
    internal sealed class HealthCheckHolder {
        private const String AWS_API_HEALTH_CHECK_HOST = "sdk-requests.reporting.example";

        private const String AWS_API_HEALTH_CHECK_PATH = "/v1/health";

        private static readonly HealthCheckHolder INSTANCE = new HealthCheckHolder();

        private readonly ApiGatewayClient healthCheckClient;

        private HealthCheckHolder() {
            healthCheckClient = AwsResourcesCreator.CreateApiGatewayClientWithoutAuth(AWS_API_HEALTH_CHECK_HOST,
                AWS_API_HEALTH_CHECK_PATH);
        }

        internal static HealthCheckHolder GetInstance() {
            return INSTANCE;
        }

        internal LicenseServerHealthStatus HealthCheck() {
            ApiGatewayResponse response;
            try {
                response = healthCheckClient.MakePostRequest(null);
            }
            catch (Exception) {
                return LicenseServerHealthStatus.UNHEALTHY_ON_CLIENT_SIDE;
            }
            if (response == null) {
                return LicenseServerHealthStatus.UNHEALTHY_ON_CLIENT_SIDE;
            }
            if (response.GetStatus() == 200) {
                return LicenseServerHealthStatus.HEALTHY;
            }
            return response.GetStatus() >= 500 ? LicenseServerHealthStatus.UNHEALTHY_ON_SERVER_SIDE
                : LicenseServerHealthStatus.UNHEALTHY_ON_CLIENT_SIDE;
        }
    }
}
