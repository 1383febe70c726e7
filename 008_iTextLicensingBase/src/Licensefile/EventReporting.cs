/*
 * Wraps the list of reporting types from the license file's event reporting section. The array is
 * copied on the way in and again on every read, so neither the constructor's caller nor a getter's
 * caller can change the stored array. Equals, GetHashCode and Copy all go through these copies.
 */
using System;
using Newtonsoft.Json;
using iText.Licensing.Base;

namespace iText.Licensing.Base.Licensefile {
    /// <summary>Class that corresponds to the EventReporting object in the license file.</summary>
    public sealed class EventReporting {
//\cond DO_NOT_DOCUMENT
        [JsonProperty("reportingType")]
        private readonly ReportingType?[] reportingType;
//\endcond

        public EventReporting(ReportingType?[] reportingType) {
            // A null array stays null instead of becoming empty, so null and empty stay distinct.
            // An empty array still hashes to 0, the same as null.
            if (reportingType == null) {
                this.reportingType = null;
            }
            else {
                this.reportingType = new ReportingType?[reportingType.Length];
                Array.Copy(reportingType, 0, this.reportingType, 0, reportingType.Length);
            }
        }

        /// <summary>Getter for the reporting type.</summary>
        /// <returns>the reporting type.</returns>
        public ReportingType?[] GetReportingType() {
            if (reportingType == null) {
                return null;
            }
            ReportingType?[] result = new ReportingType?[reportingType.Length];
            Array.Copy(reportingType, 0, result, 0, reportingType.Length);
            return result;
        }

//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }
            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            EventReporting that = (EventReporting) o;
            return Base.Util.ArraysUtil.Equals<ReportingType?>(GetReportingType(), that.GetReportingType());
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            int result = 0;
            if (GetReportingType() != null) {
                foreach (ReportingType? type in GetReportingType()) {
                    // Elements are folded in order, with a null element counting as 0. For element
                    // hashes [3, 5] the result is 31 * (31 * 0 + 3) + 5 = 98.
                    result = 31 * result + (type == null ? 0 : type.GetHashCode());
                }
            }
            return result;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public EventReporting Copy() {
            return new EventReporting(reportingType);
        }
//\endcond
    }
}
