/*
 * Static factory for the stream sender and API clients used by remote reporting. Authenticated
 * clients share one lazily built credentials provider. That provider logs in through its own
 * client with a 15000 timeout, sends a loaded license file as JSON and reads back AuthData. The
 * unauthenticated factory does not touch the provider.
 */
using System;
using iText.Licensing.Base.Util;
using iText.Licensing.Remote.Apigateway;
using iText.Licensing.Remote.Auth;
using iText.Licensing.Remote.Kinesis;

namespace iText.Licensing.Base.Reporting {
    //\cond DO_NOT_DOCUMENT
    public sealed class AwsResourcesCreator {
        private const int LOGIN_TIMEOUT_MILLIS = 15000;

        private const String AWS_API_LOGIN_HOST = "sdk-login.reporting.example";

        private const String AWS_API_LOGIN_PATH = "/v1/login";

        /// <summary>
        /// Built on the first authenticated request and reused by every later sender and client.
        /// </summary>
        private static AwsSdkCredentialsProvider awsSdkCredentialsProvider;

        private AwsResourcesCreator() {
            // Empty constructor
        }

        public static KinesisDataSender CreateKinesisDataSender(int recordMaxSize, String streamName
            ) {
            return new KinesisDataSender(recordMaxSize, streamName, BuildAwsSdkCredentials()
                );
        }

        public static ApiGatewayClient CreateApiGatewayClientWithAuth(String host, String path
            ) {
            return new ApiGatewayClient(host, path, BuildAwsSdkCredentials());
        }
        
        public static ApiGatewayClient CreateApiGatewayClientWithoutAuth(String host, String path
            ) {
                    return new ApiGatewayClient(host, path);
        }
        
        private static AwsSdkCredentialsProvider BuildAwsSdkCredentials() {
            if (awsSdkCredentialsProvider == null) {
                awsSdkCredentialsProvider = new AwsSdkCredentialsProvider(new ApiGatewayClient(AWS_API_LOGIN_HOST, AWS_API_LOGIN_PATH
                    ).SetTimeoutMillis(LOGIN_TIMEOUT_MILLIS), new AwsResourcesCreator.SdkAuthHelper
                    ());
            }
            return awsSdkCredentialsProvider;
        }

        //\endcond
        private class SdkAuthHelper : AuthHelper {
            /// <summary>
            /// The login request body is the license file chosen by LicenseFileService, serialized
            /// to JSON.
            /// </summary>
            public virtual String GetBodyForAuthRequest() {
                return JsonUtil.SerializeToMinimalString(LicenseFileService.GetSomeLoadedLicenseFileWithTryPreserveKey());
            }

            public virtual AuthData ParseAuthData(String toParse) {
                return JsonUtil.DeserializeFromString<AuthData>(toParse);
            }
        }
    }
}
