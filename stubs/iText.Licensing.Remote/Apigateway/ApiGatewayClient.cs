// Stand-in for iText.Licensing.Remote (not served by any registry here): the client of iText's
// licence and reporting servers. No server is reachable from here and none is called: every
// request is answered as unreachable (status 0, no body).
using System;
using iText.Licensing.Remote.Auth;

namespace iText.Licensing.Remote.Apigateway {
    public class ApiGatewayClient {
        /// <summary>The status a request gets when no server answers.</summary>
        public const int NO_RESPONSE_STATUS = 0;

        private readonly String host;
        private readonly String path;
        private readonly AwsSdkCredentialsProvider credentialsProvider;
        private int timeoutMillis;

        public ApiGatewayClient(String host, String path) : this(host, path, null) {
        }

        public ApiGatewayClient(String host, String path, AwsSdkCredentialsProvider credentialsProvider) {
            this.host = host;
            this.path = path;
            this.credentialsProvider = credentialsProvider;
        }

        public ApiGatewayClient SetTimeoutMillis(int timeoutMillis) {
            this.timeoutMillis = timeoutMillis;
            return this;
        }

        /// <summary>Always refused: the server does not answer.</summary>
        public ApiGatewayResponse MakePostRequest(String body) {
            return new ApiGatewayResponse(NO_RESPONSE_STATUS, null);
        }
    }
}
