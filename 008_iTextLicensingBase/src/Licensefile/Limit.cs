/*
 * Describes one limit entry from the license file: its type, an optional initial amount, whether
 * events are sent, what to do when the service is unavailable or the limit is exceeded, a grace
 * period, and whether limits are checked. Every field is nullable, so an absent value stays null
 * instead of turning into a default. Equals and GetHashCode treat null as matching only null, and
 * Copy returns a field-by-field duplicate.
 */
using System;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Licensefile {
    /// <summary>Class that corresponds to the Limit object in the license file.</summary>
    public sealed class Limit {
//\cond DO_NOT_DOCUMENT
        [JsonProperty("limitType")]
        private readonly LimitType? limitType;

        /// <summary>
        /// Null means no initial amount was given, which is distinct from 0.
        /// </summary>
        [JsonProperty("initialLimit")]
        private readonly long? initialLimit;

        [JsonProperty("sendEvents")]
        private readonly bool? sendEvents;

        [JsonProperty("unavailabilityStrategy")]
        private readonly UnavailabilityStrategy? unavailabilityStrategy;

        /// <summary>
        /// Kept as the raw text from the file; this class never parses it.
        /// </summary>
        [JsonProperty("gracePeriod")]
        private readonly String gracePeriod;

        [JsonProperty("checkLimits")]
        private readonly bool? checkLimits;

        [JsonProperty("exceededStrategy")]
        private readonly ExceededStrategy? exceededStrategy;
//\endcond

        public const String DEFAULT_EVENT_TYPE_KEY = "default";
        
        /// <summary>
        /// Stores every value exactly as given, with no checks, so for example a negative initial
        /// limit or an empty grace period is accepted.
        /// </summary>
        public Limit(LimitType? limitType, long? initialLimit, bool? sendEvents, UnavailabilityStrategy? unavailabilityStrategy, string gracePeriod, bool? checkLimits, ExceededStrategy? exceededStrategy) {
            this.limitType = limitType;
            this.initialLimit = initialLimit;
            this.sendEvents = sendEvents;
            this.unavailabilityStrategy = unavailabilityStrategy;
            this.gracePeriod = gracePeriod;
            this.checkLimits = checkLimits;
            this.exceededStrategy = exceededStrategy;
        }

        /// <summary>Getter for the limit type.</summary>
        /// <returns>the limit type.</returns>
        public LimitType? GetLimitType() {
            return limitType;
        }

        /// <summary>Getter for the initial limit.</summary>
        /// <returns>the initial limit.</returns>
        public long? GetInitialLimit() {
            return initialLimit;
        }

        /// <summary>Getter for the send events field.</summary>
        /// <returns>the send events field.</returns>
        public bool? GetSendEvents() {
            return sendEvents;
        }

        /// <summary>Getter for the unavailability strategy.</summary>
        /// <returns>the unavailability strategy.</returns>
        public UnavailabilityStrategy? GetUnavailabilityStrategy() {
            return unavailabilityStrategy;
        }

        /// <summary>Getter for the grace period.</summary>
        /// <returns>the grace period.</returns>
        public string GetGracePeriod() {
            return gracePeriod;
        }

        /// <summary>Getter for the check limits field.</summary>
        /// <returns>the check limits field.</returns>
        public bool? GetCheckLimits() {
            return checkLimits;
        }

        /// <summary>Getter for the exceeded strategy.</summary>
        /// <returns>the exceeded strategy.</returns>
        public ExceededStrategy? GetExceededStrategy() {
            return exceededStrategy;
        }

//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }
            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            Limit limit = (Limit) o;

            // Nullable enums are compared with the lifted != operator: two nulls are equal, and
            // null never equals a set value.
            if (GetLimitType() != limit.GetLimitType()) {
                return false;
            }
            // Nullable<long>.Equals compares the held values, so 5 equals 5 but not null. The
            // leading null check makes two nulls count as equal.
            if (GetInitialLimit() != null? !GetInitialLimit().Equals(limit.GetInitialLimit()) : limit.GetInitialLimit() != null) {
                return false;
            }
            if (GetSendEvents() != null? !GetSendEvents().Equals(limit.GetSendEvents()) : limit.GetSendEvents() != null) {
                return false;
            }
            if (GetUnavailabilityStrategy() != limit.GetUnavailabilityStrategy()) {
                return false;
            }
            if (GetGracePeriod() != null? !GetGracePeriod().Equals(limit.GetGracePeriod()) : limit.GetGracePeriod() != null) {
                return false;
            }
            if (GetCheckLimits() != null? !GetCheckLimits().Equals(limit.GetCheckLimits()) : limit.GetCheckLimits() != null) {
                return false;
            }
            return GetExceededStrategy() == limit.GetExceededStrategy();
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            // Each field contributes 0 when it is null, then result = 31 * result + hash. For
            // example, a limit type hash of 2 and an initial limit hash of 100 give 31 * 2 + 100 =
            // 162 before the next field is added.
            int result = GetLimitType() == null ? 0 : GetLimitType().GetHashCode();
            result = 31 * result + (GetInitialLimit() != null ? GetInitialLimit().GetHashCode() : 0);
            result = 31 * result + (GetSendEvents() != null ? GetSendEvents().GetHashCode() : 0);
            result = 31 * result + (GetUnavailabilityStrategy() == null ? 0 : GetUnavailabilityStrategy().GetHashCode());
            result = 31 * result + (GetGracePeriod() != null ? GetGracePeriod().GetHashCode() : 0);
            result = 31 * result + (GetCheckLimits() != null ? GetCheckLimits().GetHashCode() : 0);
            result = 31 * result + (GetExceededStrategy() == null ? 0 : GetExceededStrategy().GetHashCode());
            return result;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public Limit Copy() {
            // Every field is a nullable value type or a string, so passing them to the constructor
            // gives a copy that shares nothing changeable with this instance.
            return new Limit(limitType, initialLimit, sendEvents, unavailabilityStrategy, gracePeriod, checkLimits, exceededStrategy);
        }
//\endcond
    }
}
