using System;

namespace iText.Licensing.Base.Reporting {
    /// <summary>What is read back from the last report file: its metadata and the hash of its last line.</summary>
    internal sealed class ReportFileData {
        private readonly ReportMetadata metadata;

        private readonly String lastHash;

        internal ReportFileData(ReportMetadata metadata, String lastHash) {
            this.metadata = metadata;
            this.lastHash = lastHash;
        }

        internal ReportMetadata GetMetadata() {
            return metadata;
        }

        internal String GetLastHash() {
            return lastHash;
        }
    }
}
