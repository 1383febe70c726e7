/*
 * Sends product usage records to a remote stream and asks an authenticated HTTP API for remaining
 * limits, through a lazily created singleton. An instance is kept only if a health-check usage
 * record is sent, or the health check reports a server-side problem. Otherwise creation throws and
 * the next GetInstance call tries again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Reporting.Serverstatus;
using iText.Licensing.Base.Reporting.Volume;
using iText.Licensing.Base.Util;
using iText.Licensing.Remote.Apigateway;

namespace iText.Licensing.Base.Reporting {
    internal sealed class AwsLicenseServer : ILicenseServer {
        private const String AWS_API_LEFT_LIMITS_HOST = "sdk-requests.reporting.example";

        private const String AWS_API_LEFT_LIMITS_PATH = "/v1/volume/limits-left";

        private const String AWS_KINESIS_STREAM_NAME = "VolumeUsages";

        /// <summary>
        /// Passed to the stream sender as its maximum record size, 1,048,576 bytes.
        /// </summary>
        private const int AWS_RECORD_MAX_SIZE = 1048576;

        private static AwsLicenseServer instance;
        
        private readonly ApiGatewayClient leftLimitsRequestClient;

        // Lazily initialized
        private iText.Licensing.Remote.Kinesis.KinesisDataSender kinesisDataSender;

        private AwsLicenseServer() 
            : base() {
            leftLimitsRequestClient = AwsResourcesCreator.CreateApiGatewayClientWithAuth(AWS_API_LEFT_LIMITS_HOST, AWS_API_LEFT_LIMITS_PATH);
        }

        internal static AwsLicenseServer GetInstance() {
            if (instance == null) {
                instance = CreateInstanceWithHealthCheck(VolumeDataAggregator.CreateHealthCheckUsage(VolumeDataAggregator.GetCurrentTimeForSendUsage()));
            }
            return instance;
        }

        internal static void ResetInstance() {
            instance = null;
        }

        /// <summary>
        /// The whole list becomes one JSON array sent as a single UTF-8 record; the sender is
        /// created on first use, and a null serialization gives false.
        /// </summary>
        public bool Write(IList<ProductUsage> usageList) {
            if (kinesisDataSender == null) {
                kinesisDataSender = AwsResourcesCreator.CreateKinesisDataSender(AWS_RECORD_MAX_SIZE, AWS_KINESIS_STREAM_NAME);
            }
            string dataAsString = JsonUtil.SerializeToMinimalString(usageList);
            if (dataAsString != null) {
                byte[] recordBytes = ((Encoding.UTF8)).GetBytes(dataAsString);
                return kinesisDataSender.SendRecord(recordBytes);
            }
            return false;
        }

        /// <summary>
        /// POSTs the requests as JSON; any status other than 200, or a missing body, throws, and
        /// otherwise the body is read as an array of responses.
        /// </summary>
        public IList<ProductLimitsResponse> GetRemainingEvents(IList<ProductLimitsRequest> requestList) {
            String dataAsString = JsonUtil.SerializeToMinimalString(requestList);
            ApiGatewayResponse response = leftLimitsRequestClient.MakePostRequest(dataAsString);
            if (response.GetStatus() != 200 || response.GetBody() == null) {
                throw new LicenseKeyException("Exception during http request execution.");
            }
            return JavaUtil.ArraysAsList(JsonUtil.DeserializeFromString<ProductLimitsResponse[]>(response.GetBody()
                ));
        }

        public LicenseServerHealthStatus HealthCheck() {
            return HealthCheckHolder.GetInstance().HealthCheck();
        }

        /// <summary>
        /// A FileNotFoundException propagates; any other write failure counts as not connected. The
        /// health check runs only after a failed write, and an UNHEALTHY_ON_SERVER_SIDE result
        /// still returns the instance.
        /// </summary>
        internal static AwsLicenseServer CreateInstanceWithHealthCheck(IList<ProductUsage> healthCheckUsage) {
            AwsLicenseServer result = new AwsLicenseServer();
            bool connected;
            try {
                connected = result.Write(healthCheckUsage);
            } catch (FileNotFoundException) {
                throw;
            }
            catch (Exception)
            {
                connected = false;
            }
            if (connected || result.HealthCheck() == LicenseServerHealthStatus.UNHEALTHY_ON_SERVER_SIDE) {
                return result;
            }
            throw new LicenseKeyException("Cannot send data to remote reporting server");
        }
    }
}
