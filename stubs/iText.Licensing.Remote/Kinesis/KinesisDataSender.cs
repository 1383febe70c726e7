// Stand-in for iText.Licensing.Remote (not served by any registry here): the sender of usage and
// statistics records to the reporting servers. It sends nothing: every send fails.
using System;
using iText.Licensing.Remote.Auth;

namespace iText.Licensing.Remote.Kinesis {
    public class KinesisDataSender {
        private readonly int recordMaxSize;
        private readonly String streamName;
        private readonly AwsSdkCredentialsProvider credentialsProvider;

        public KinesisDataSender(int recordMaxSize, String streamName, AwsSdkCredentialsProvider credentialsProvider) {
            this.recordMaxSize = recordMaxSize;
            this.streamName = streamName;
            this.credentialsProvider = credentialsProvider;
        }

        /// <summary>Always false: no reporting server takes the record.</summary>
        public bool SendRecord(byte[] record) {
            return false;
        }
    }
}
