/*
 * Sends product usage statistics to a Kinesis stream through one lazily created shared instance.
 * The private constructor builds the KinesisDataSender for the stream name and record size limit.
 * Write serializes the usage list to minimal JSON, encodes it as UTF-8 and hands the bytes to that
 * sender as a single record, returning the sender's result.
 */
using System;
using System.Collections.Generic;
using iText.Licensing.Base.Reporting;
using iText.Licensing.Base.Util;
using iText.Licensing.Remote.Kinesis;

namespace iText.Licensing.Base.Statistics
{
    internal sealed class AwsStatisticsServer : IStatisticsServer
    {
        private const String AWS_KINESIS_STREAM_NAME = "StatisticsData";

        /// <summary>
        /// Largest record, in bytes (1 MiB), passed to the sender.
        /// </summary>
        private const int AWS_RECORD_MAX_SIZE = 1048576;

        private static AwsStatisticsServer instance;

        private readonly KinesisDataSender kinesisDataSender;

        private AwsStatisticsServer()
        {
            this.kinesisDataSender = AwsResourcesCreator.CreateKinesisDataSender(
                AWS_RECORD_MAX_SIZE, AWS_KINESIS_STREAM_NAME);
        }

        internal static AwsStatisticsServer GetInstance()
        {
            if (instance == null)
            {
                instance = new AwsStatisticsServer();
            }
            return instance;
        }

        /// <exception cref="iText.Licensing.Remote.Kinesis.Exceptions.KinesisClientException"/>
        public bool Write(IList<ProductStatistics> usageList)
        {
            String jsonValue = JsonUtil.SerializeToMinimalString(usageList);
            // When serialization yields null, Write returns false and nothing is sent.
            if (jsonValue != null)
            {
                return kinesisDataSender.SendRecord(
                    LicenseKeyExtensions.GetBytes(jsonValue, System.Text.Encoding.UTF8));
            }
            return false;
        }
    }
}
