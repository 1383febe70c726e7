/*
 * Picks the statistics server from the configured reporting type: the remote server for remote
 * reporting, the local file server for local reporting, and an InvalidOperationException for any
 * other value. A missing remote library yields null rather than an exception, which the sender
 * treats as a failed send.
 */
using System;
using System.IO;
using iText.Commons;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Reporting;
using Microsoft.Extensions.Logging;

namespace iText.Licensing.Base.Statistics {
internal sealed class StatisticsServerFactory {
    private StatisticsServerFactory() {
    }

    internal static IStatisticsServer ObtainConfiguredStatisticsServer() {
        IStatisticsServer statisticsServer;
        switch (LicenseKeyReportingConfigurer.GetReportingType()) {
            case ReportingType.remote: {
                statisticsServer = TryToGetAwsStatisticsServer();
                // This message is logged even when the server came back null.
                ITextLogManager.GetLogger(typeof(StatisticsServerFactory)).LogInformation("AWS statistics server is obtained for further processing.");
                ;
                break;
            }
            case ReportingType.local: {
                statisticsServer = LocalFileStatisticsServer.GetInstance();
                ITextLogManager.GetLogger(typeof(StatisticsServerFactory)).LogInformation("Local file statistics server is obtained for further processing.");
                ;
                break;
            }
            default: {
                throw new InvalidOperationException("Invalid reporting type.");
            }
        }
        return statisticsServer;
    }

    internal static IStatisticsServer TryToGetAwsStatisticsServer() {
        try {
            return AwsStatisticsServer.GetInstance();
        }
        catch (FileNotFoundException) {
            ITextLogManager.GetLogger(typeof(StatisticsServerFactory)).LogInformation("The 'licensing-remote' library is required for sending statistics to AWS server, but it is missing or outdated. Please add or update this library.");
            ;
            return null;
        }
    }
}
}
