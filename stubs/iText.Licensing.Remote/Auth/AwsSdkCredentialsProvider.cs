// Stand-in for iText.Licensing.Remote (not served by any registry here): the sign-in to the
// reporting servers, holding the login client and 008's helper; it never signs in.
using System;
using iText.Licensing.Remote.Apigateway;

namespace iText.Licensing.Remote.Auth {
    public class AwsSdkCredentialsProvider {
        private readonly ApiGatewayClient loginClient;
        private readonly AuthHelper authHelper;

        public AwsSdkCredentialsProvider(ApiGatewayClient loginClient, AuthHelper authHelper) {
            this.loginClient = loginClient;
            this.authHelper = authHelper;
        }
    }
}
