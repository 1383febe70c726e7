/*
 * Builds IStrategy objects from licensing configuration: for exceeded volume limits, for license
 * file expiration, and for an unreachable server during reporting or limit updating. Each method
 * picks a concrete strategy from an enum value and formats messages with the product and event
 * names. Null is returned where the configuration turns the check off, and an ArgumentException is
 * thrown for a missing strategy value. The grace variants combine a LogStrategy during grace with
 * a stricter strategy afterwards.
 */
using System;
using iText.Licensing.Base.Licensefile;
using iText.Licensing.Base.Strategy;
using iText.Licensing.Base.Util;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Strategy {
    public sealed class StrategyFactory {
        /// <summary>
        /// Fail strategies built with this limit tolerate five failures in a row and throw on the
        /// sixth.
        /// </summary>
        private const int DEFAULT_FAIL_STRATEGY_ERROR_LIMIT = 5;

        private StrategyFactory() {
        }

        public static IStrategy CreateLimitExceededStrategy(Limit limit, String productName, String eventType) {
            // false.Equals(...) matches only a false value, so any other flag value, null
            // included, lets the check go on. Only volume limits get an exceeded strategy; every
            // other limit type yields null.
            if (limit == null || false.Equals(limit.GetSendEvents()) || false.Equals(limit.GetCheckLimits()) || !LimitType.volume.Equals(limit.GetLimitType())) {
                return null;
            }
            String exceptionMessage = MessageFormatUtil.Format(
                "Limit \"{0}\" for product \"{1}\" has been exceeded.", eventType, productName);
            // A null exceeded strategy, or a value with no case below, falls through to the
            // ArgumentException.
            ExceededStrategy? exceededStrategy = limit.GetExceededStrategy();
            if (exceededStrategy != null) {
                switch ((ExceededStrategy)exceededStrategy) {
                    case ExceededStrategy.log:
                        // LogStrategy with the default limit 0 logs on every failure.
                        return new LogStrategy(MessageFormatUtil.Format(
                            "A \"{0}\" limit for product \"{1}\" has exceed.", eventType, productName));
                    case ExceededStrategy.fail:
                        // With limit 0, the first failure makes the next processing call throw.
                        return new FailStrategy(exceptionMessage);
                    case ExceededStrategy.agpl:
                        return new AgplStrategy(exceptionMessage, MessageFormatUtil.Format(
                                    "A \"{0}\" limit for \"{1}\" product has exceed. Product \"{1}\" has been switched to AGPL version.", eventType, productName),
                                productName);
                }
            }
            throw new ArgumentException("Invalid reporting exceeded strategy.");
        }

        public static IStrategy CreateLicenseFileExpirationStrategy(String productName,
            OnExpirationStrategy? strategy, DateTime expireDate, String gracePeriod) {
            String failMessage = MessageFormatUtil.Format(
                "A license file which corresponds to \"{0}\" product has expired.", productName);
            String logMessage = MessageFormatUtil.Format(
                "A license file which corresponds to \"{0}\" product has expired.", productName);
            String agplSwitchMessage = MessageFormatUtil.Format(
                "A license file which corresponds to \"{0}\" product has expired. Product \"{0}\" has been switched to AGPL version.", productName);
            if (strategy != null) {
                switch ((OnExpirationStrategy)strategy) {
                    case OnExpirationStrategy.agpl:
                        return new AgplStrategy(failMessage, agplSwitchMessage, productName);
                    case OnExpirationStrategy.log:
                        return new LogStrategy(logMessage);
                    case OnExpirationStrategy.fail:
                        return new FailStrategy(failMessage);
                    case OnExpirationStrategy.grace:
                        // Only the grace case needs the period string; the other cases ignore it.
                        if(gracePeriod==null) {
                            throw new ArgumentException("Grace period should not be null to create grace expiration strategy.");
                        }
                        // The strategy logs until expiry plus the parsed grace period, then
                        // switches to AGPL; for a grace string that parses to 86400000 ms, the
                        // switch comes one day after expireDate.
                        long expireTimestamp = DateTimeUtil.GetRelativeTime(expireDate);
                        long graceMillis = LicenseFileUtil.ParseGracePeriodStrToMilliseconds(gracePeriod);
                        return new GraceBeforeTimestampStrategy(new LogStrategy(logMessage),
                                new AgplStrategy(failMessage, agplSwitchMessage, productName), expireTimestamp + graceMillis);
                }
            }
            // A null strategy ends here.
            throw new ArgumentException("Invalid license file expiration strategy.");
        }

        public static IStrategy CreateEventReportingUnavailabilityStrategy(Limit limit, String productName, String eventType) {
            String logMessage = MessageFormatUtil.Format(
                "Unable to connect to server during the event reporting. A \"{0}\" event for \"{1}\" product was not reported.", eventType, productName);
            String exceptionMessage = MessageFormatUtil.Format(
                "Unable to connect to server during the event reporting. A \"{0}\" event for \"{1}\" product was not reported.", eventType, productName);
            return CreateUnavailabilityStrategy(limit, logMessage, exceptionMessage);
        }

        public static IStrategy CreateLimitUpdatingUnavailabilityStrategy(Limit limit, String productName, String eventType) {
            String logMessage = MessageFormatUtil.Format(
                "Unable to connect to server during the limit updating. A \"{0}\" limit for \"{1}\" product was not updated.", eventType, productName);
            String exceptionMessage = MessageFormatUtil.Format(
                "Unable to connect to server during the limit updating. A \"{0}\" limit for \"{1}\" product was not updated.", eventType, productName);
            return CreateUnavailabilityStrategy(limit, logMessage, exceptionMessage);
        }

        private static IStrategy CreateUnavailabilityStrategy(Limit limit, String logMessage, String exceptionMessage) {
            // With no limit configured, the default fails once more than five consecutive failures
            // have occurred.
            if (limit == null) {
                return new FailStrategy(exceptionMessage, DEFAULT_FAIL_STRATEGY_ERROR_LIMIT);
            }
            // An explicit false for sending events disables the strategy.
            if (false.Equals(limit.GetSendEvents())) {
                return null;
            }
            UnavailabilityStrategy? unavailabilityStrategy = limit.GetUnavailabilityStrategy();
            if (unavailabilityStrategy != null) {
                switch ((UnavailabilityStrategy)unavailabilityStrategy) {
                    case UnavailabilityStrategy.log:
                        return new LogStrategy(logMessage);
                    case UnavailabilityStrategy.grace:
                        // Logs while within the limit's grace period since the last success. After
                        // that, FailStrategy throws once more than five failures arrive without a
                        // success.
                        return new GraceFromLastSuccessStrategy(new LogStrategy(logMessage),
                                new FailStrategy(exceptionMessage, DEFAULT_FAIL_STRATEGY_ERROR_LIMIT),
                                LicenseFileUtil.ParseGracePeriodStrToMilliseconds(limit.GetGracePeriod()));
                    case UnavailabilityStrategy.proceed:
                        // Proceed ignores unreachability entirely.
                        return new DoNothingStrategy();
                    case UnavailabilityStrategy.fail:
                        return new FailStrategy(exceptionMessage, DEFAULT_FAIL_STRATEGY_ERROR_LIMIT);
                }
            }
            throw new ArgumentException("Invalid reporting unavailability strategy.");
        }
    }
}
