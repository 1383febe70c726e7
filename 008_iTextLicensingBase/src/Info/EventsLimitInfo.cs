/*
 * Holds a default LimitInfo and a table of per-event LimitInfo values, and resolves the limit for
 * an event type by looking in the table and falling back to the default when there is no entry.
 * Equality and hashing combine both the table and the default.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Info {
    /// <summary>Class that holds all limits.</summary>
    public class EventsLimitInfo {
        /// <summary>
        /// Stored as the reference passed to the constructor, so later changes the caller makes to
        /// that dictionary show through here and through GetEventsLimitInfo.
        /// </summary>
        private readonly IDictionary<String, LimitInfo> eventLimits;
        private readonly LimitInfo defaultLimit;

//\cond DO_NOT_DOCUMENT
        public EventsLimitInfo(LimitInfo defaultLimit, IDictionary<String, LimitInfo> eventLimits) {
            this.defaultLimit = defaultLimit;
            this.eventLimits = eventLimits;
        }
//\endcond

        /// <summary>Getter for the default limits.</summary>
        /// <returns>the default limits.</returns>
        public virtual LimitInfo GetDefaultLimit() {
            return defaultLimit;
        }

        /// <summary>Getter for the event limits.</summary>
        /// <returns>the event limits.</returns>
        public virtual IDictionary<string, LimitInfo> GetEventsLimitInfo() {
            return eventLimits;
        }

        /// <summary>Getter for the event limit.</summary>
        /// <returns>the event limit.</returns>
        public virtual LimitInfo GetEventLimit(String eventType) {
            // A null event type and one missing from the table both fall back to the default: with
            // a table holding only "x", GetEventLimit("y") and GetEventLimit(null) both return the
            // default limit.
            if (eventType != null && eventLimits.ContainsKey(eventType)) {
                return eventLimits.Get(eventType);
            }
            return GetDefaultLimit();
        }

//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }

            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            EventsLimitInfo that = (EventsLimitInfo)o;

            if (!MapUtil.Equals<string, LimitInfo>(eventLimits, that.eventLimits)) {
                return false;
            }
            if (defaultLimit == null ? that.defaultLimit != null : !defaultLimit.Equals(that.defaultLimit)) {
                return false;
            }
            return true;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            int result;
            result = eventLimits != null ? MapUtil.GetHashCode(eventLimits) : 0;
            // Folds the default limit's hash in after the table's: a table hash of 7 and a default
            // hash of 2 give 31 * 7 + 2 = 219.
            result = 31 * result + (defaultLimit != null ? defaultLimit.GetHashCode() : 0);
            return result;
        }
//\endcond
    }
}
