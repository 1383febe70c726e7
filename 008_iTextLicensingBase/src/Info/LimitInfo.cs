namespace iText.Licensing.Base.Info {
    /// <summary>Class that holds the information about limit.</summary>
    public class LimitInfo {
        private readonly LimitInfoType limitInfoType;
        private readonly long totalVolume;
        private readonly long remainingVolume;

//\cond DO_NOT_DOCUMENT
        public LimitInfo(LimitInfoType limitInfoType, long totalVolume, long remainingVolume) {
            this.limitInfoType = limitInfoType;
            this.totalVolume = totalVolume;
            this.remainingVolume = remainingVolume;
        }
//\endcond

        /// <summary>Getter for the limit type.</summary>
        /// <returns>the the limit info type.</returns>
        public virtual LimitInfoType GetLimitType() {
            return limitInfoType;
        }

        /// <summary>Getter for the total volume.</summary>
        /// <returns>the total volume.</returns>
        public virtual long GetTotalVolume() {
            return totalVolume;
        }

        /// <summary>Getter for the remaining volume.</summary>
        /// <returns>the remaining volume.</returns>
        public virtual long GetRemainingVolume() {
            return remainingVolume;
        }
//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }

            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            LimitInfo limit = (LimitInfo) o;

            // The volumes are compared exactly. Two limits with the same total but different
            // remaining amounts are not equal.
            if (totalVolume != limit.totalVolume) {
                return false;
            }
            if (remainingVolume != limit.remainingVolume) {
                return false;
            }
            return limitInfoType == limit.limitInfoType;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            int result = limitInfoType.GetHashCode();
            // Folds the upper 32 bits into the lower 32 bits before truncating, so that large
            // volumes still affect the hash. For example, 2^32 + 5 gives 1 ^ 5 = 4 in place of
            // plain truncation to 5.
            result = 31 * result + (int) (totalVolume ^ ((long) ((ulong) totalVolume >> 32)));
            result = 31 * result + (int) (remainingVolume ^ ((long) ((ulong) remainingVolume >> 32)));
            return result;
        }
//\endcond
    }
}
