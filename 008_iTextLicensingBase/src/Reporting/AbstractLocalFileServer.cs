/*
 * Writes volume report records as JSON lines into rotating files in a configured local directory,
 * and links each line to the line before it by a Base64 MD5 hash. WriteData asks
 * UpdateCurrentFileBeforeWrite whether the target file needs a header; if so, a metadata line and
 * the disclaimer come before the data line. On the first write after construction or after a
 * directory change, InitSequenceData scans the directory for the highest-indexed report. It then
 * keeps appending to that file, moves to the next index, or starts a new UUID sequence. When the
 * current file reaches the size threshold, enough older files of the sequence are zipped and the
 * index moves on. Subclasses supply the file prefix, extension, disclaimer and per-file sequence
 * data, and may hook ProcessMetadata and ProcessLine to read the last file back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using iText.Commons;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base.Reporting {
    /// <summary>
    /// T is the record type serialized inside the data array of each data line.
    /// </summary>
    public abstract class AbstractLocalFileServer<T> {
        internal const String ERROR_DURING_MD5_HASH_FUNCTION_CREATING = "Exception during MD5 hash function creating: {0}.";

        internal const String INVALID_LOCAL_FILE_REPORTING_FILE_SIZE_THRESHOLD = "Invalid file size threshold value. Min: {0}, Max: {1}";

        internal const String INVALID_LOCAL_FILE_REPORTING_FILES_AMOUNT_TO_ARCHIVE = "Invalid files amount to archive value. Min: {0}, Max: {1}";

        /// <summary>
        /// Matches a UUID in 8-4-4-4-12 hex form; used as group 1 of the file-name pattern so files
        /// of any sequence match, with the index as group 2.
        /// </summary>
        internal const String UUID_PATTERN_GROUP = "([\\da-fA-F]{8}-[\\da-fA-F]{4}-[\\da-fA-F]{4}-[\\da-fA-F]{4}-[\\da-fA-F]{12})";

        internal const String ARCHIVE_EXTENSION = "zip";

        /// <summary>
        /// 10 * 1048576 = 10,485,760 bytes; the length is checked before each write, so a file can
        /// grow past this by its last appended line before it rotates.
        /// </summary>
        internal const long DEFAULT_FILE_SIZE_THRESHOLD = 10 * 1048576;

        internal const int DEFAULT_FILES_AMOUNT_TO_ARCHIVE = 10;

        /// <summary>
        /// Accepted thresholds run from 524,288 to 52,428,800 bytes inclusive, as enforced by
        /// UpdateFileRotationConfiguration.
        /// </summary>
        internal const long FILE_SIZE_THRESHOLD_MIN = 512 * 1024;

        internal const long FILE_SIZE_THRESHOLD_MAX = 50 * 1024 * 1024;

        /// <summary>
        /// Number of other files of the current sequence that must exist before they are archived;
        /// accepted range is 1 to 50 inclusive.
        /// </summary>
        internal const int FILES_AMOUNT_TO_ARCHIVE_MIN = 1;

        internal const int FILES_AMOUNT_TO_ARCHIVE_MAX = 50;
        //Regex to match all report file names independently of uuid
        private readonly Regex COMMON_REPORT_FILE_NAME_PATTERN;
        
        /// <summary>
        /// Serializes WriteData and UpdateConfig, which both read and replace the sequence state
        /// below.
        /// </summary>
        private readonly Object syncLock = new Object();

        private long fileSizeThreshold = DEFAULT_FILE_SIZE_THRESHOLD;
        
        private int filesAmountToArchive = DEFAULT_FILES_AMOUNT_TO_ARCHIVE;
        
        private String currentDirectory;
        
        /// <summary>
        /// Hash of the last line written, carried into the next data line or the next file's
        /// metadata; null starts a fresh chain.
        /// </summary>
        private String prevHash;
        
        /// <summary>
        /// Null means the directory has not been scanned yet, so the next write runs
        /// InitSequenceData.
        /// </summary>
        private String sequenceId;
        
        private int fileIndex;
        
        private String currentFilePath;
        
        /// <summary>
        /// Matches only files of the current sequence, to choose which files to archive; null while
        /// sequenceId is null.
        /// </summary>
        private String currentFileNamePattern;
        
        /// <summary>
        /// Set after a successful append and cleared on every path change; if the file then
        /// disappears, the next header carries the removal warning.
        /// </summary>
        private bool wroteAfterFileUpdate;

        /// <summary>
        /// The disclaimer serialized as a JSON string on its own line; the warning variant adds a
        /// second JSON-string line after it.
        /// </summary>
        private readonly String disclaimerReadyToWrite;

        private readonly String disclaimerWithWarningReadyToWrite;

        /// <summary>
        /// Calls abstract members and UpdateConfig before any derived constructor body runs, so
        /// overrides must not rely on state set there; it throws when no usable report directory is
        /// configured.
        /// </summary>
        protected internal AbstractLocalFileServer() {
            // Built before UpdateConfig so the pattern exists before any directory scan.
            COMMON_REPORT_FILE_NAME_PATTERN = StringUtil.RegexCompile(ConstructFileNamePattern(UUID_PATTERN_GROUP));
            UpdateConfig();
            disclaimerReadyToWrite = JsonUtil.SerializeToMinimalString(GetDisclaimer()) + "\n";
            disclaimerWithWarningReadyToWrite = disclaimerReadyToWrite +
                                                JsonUtil.SerializeToMinimalString("WARNING: Current file to write has " +
                                                                                  "been removed during runtime.") + "\n";
        }

        protected internal abstract String GetDisclaimer();

        protected internal abstract String GetReportFilePrefix();

        protected internal abstract String GetReportFileExtension();

        /// <summary>
        /// The returned map goes into the metadata line at the top of each new file.
        /// </summary>
        protected internal abstract IDictionary<String, Object> CalculateSequenceData();

        /// <summary>
        /// Hashes the UTF-8 bytes with MD5 and returns Base64 text, which is 24 characters for the
        /// 16-byte digest. Null or empty input gives null, and a failure to create or run the hash
        /// becomes a LicenseKeyException.
        /// </summary>
        public static String CalculateHash(String data) {
            if (data == null || String.IsNullOrEmpty(data)) {
                return null;
            }
            var mac = Encode(data);
            byte[] hashBytes;
            try {
                hashBytes = HashAlgorithm.Create("MD5").ComputeHash(mac);
            } catch (Exception e) {
                throw new LicenseKeyException(MessageFormatUtil.Format(ERROR_DURING_MD5_HASH_FUNCTION_CREATING,
                        e.Message));
            }
            return Convert.ToBase64String(hashBytes);
        }

        /// <summary>
        /// When a header is needed, the metadata line is hashed and that hash goes into the data
        /// line, so the chain runs metadata, data, data. prevHash moves forward only after the
        /// bytes are written, so a failed write keeps the old link and the next call retries with
        /// it. Returns false when serialization or writing fails.
        /// </summary>
        public virtual bool WriteData(IList<T> dataList) {
            lock (syncLock) {
                String disclaimer = UpdateCurrentFileBeforeWrite();
                String disclaimerAndMetadataReadyToWrite = null;
                String currentHash;
                if (disclaimer != null) {
                    String metadata = CreateMetadataAsString();
                    // A header is written as the metadata line, then the disclaimer line or lines,
                    // then the data line; the disclaimer lines are not in the hash chain.
                    disclaimerAndMetadataReadyToWrite = metadata + "\n" + disclaimer;
                    currentHash = CalculateHash(metadata);
                } else {
                    // No header is needed, so the data line links to the last line already in the
                    // file.
                    currentHash = prevHash;
                }
                String dataAsString = JsonUtil.SerializeToMinimalString(new DataWithHash<T>(dataList, currentHash));
                if (dataAsString == null) {
                    return false;
                }
                // This hash of the data line becomes prevHash only if the write below succeeds.
                currentHash = CalculateHash(dataAsString);
                byte[] appendedBytes = Encode((disclaimerAndMetadataReadyToWrite == null ?
                        dataAsString + "\n" : disclaimerAndMetadataReadyToWrite + dataAsString + "\n"));
                bool result = WriteBytes(currentFilePath, appendedBytes);
                if (result) {
                    wroteAfterFileUpdate = true;
                    prevHash = currentHash;
                }
                return result;
            }
        }

        /// <summary>
        /// Resolves the root directory to a full path. Only a different directory resets the
        /// sequence, so setting the same one again keeps appending to the current file.
        /// GetLocalFileRootDir throws if the directory is unset or cannot be created and accessed.
        /// </summary>
        protected internal virtual void UpdateConfig() {
            lock (syncLock) {
                String updatedDirectory = LicenseKeyReportingConfigurer.GetLocalFileRootDir();
                updatedDirectory = PortingUtils.GetDirectoryFullPath(updatedDirectory);
                if (!updatedDirectory.Equals(currentDirectory)) {
                    currentDirectory = updatedDirectory;
                    ResetSequenceData();
                }
                ITextLogManager.GetLogger(GetType())
                    .LogInformation(MessageFormatUtil.Format(
                        "License Key Volume reports starts saving into {0}.", currentDirectory));
            }
        }

        /// <summary>
        /// Receives the first line of the last report file during the startup scan; the default
        /// ignores it.
        /// </summary>
        protected internal virtual void ProcessMetadata(ReportMetadata metadata) {
        }

        /// <summary>
        /// Receives each non-empty line after the metadata; ParseLastReportFile logs the first
        /// exception from it per file and swallows the rest.
        /// </summary>
        protected internal virtual void ProcessLine(String json) {
        }

        /// <summary>
        /// Clears sequence, index and hash so the next WriteData rescans the directory.
        /// </summary>
        protected internal virtual void ResetSequenceData() {
            SetInitialFileData(null, 0, null);
        }

        /// <summary>
        /// A new random UUID at index 0 with no previous hash, so the first metadata hash is
        /// derived from the metadata text plus this UUID.
        /// </summary>
        protected internal virtual void SetNewFileSequenceData() {
            SetInitialFileData(System.Guid.NewGuid().ToString(), 0, null);
        }

        protected internal virtual void SetContinueSequenceData(String sequenceId, int fileIndex, String prevHash) {
            SetInitialFileData(sequenceId, fileIndex, prevHash);
        }

        /// <summary>
        /// Both values are checked before either is stored, so an invalid pair leaves the old
        /// settings intact; for example, (100000, 5) throws because 100,000 is below 524,288.
        /// </summary>
        internal virtual void UpdateFileRotationConfiguration(long fileSizeThreshold, int filesAmountToArchive) {
            if (fileSizeThreshold < FILE_SIZE_THRESHOLD_MIN || fileSizeThreshold > FILE_SIZE_THRESHOLD_MAX) {
                throw new ArgumentException(MessageFormatUtil.Format(INVALID_LOCAL_FILE_REPORTING_FILE_SIZE_THRESHOLD,
                                            FILE_SIZE_THRESHOLD_MIN,
                                            FILE_SIZE_THRESHOLD_MAX));
            }
            if (filesAmountToArchive < FILES_AMOUNT_TO_ARCHIVE_MIN || filesAmountToArchive > FILES_AMOUNT_TO_ARCHIVE_MAX) {
                throw new ArgumentException(MessageFormatUtil.Format(INVALID_LOCAL_FILE_REPORTING_FILES_AMOUNT_TO_ARCHIVE,
                                            FILES_AMOUNT_TO_ARCHIVE_MIN,
                                            FILES_AMOUNT_TO_ARCHIVE_MAX));
            }
            this.fileSizeThreshold = fileSizeThreshold;
            this.filesAmountToArchive = filesAmountToArchive;
        }

        /// <summary>
        /// Returns the metadata together with the hash of the last non-empty line, from which the
        /// chain continues. A null path, an empty file, unreadable metadata or any read error gives
        /// null after logging. A line whose ProcessLine throws still counts as the last line.
        /// </summary>
        internal virtual ReportFileData ParseLastReportFile(String filePath) {
            if (filePath == null) {
                return null;
            }
            try {
                using (StreamReader br = PortingUtils.CreateLineReader(filePath, Encoding.UTF8)) {
                    ReportMetadata metadata = null;
                    String lastString = null;
                    if (br.HasNextLine()) {
                        String metadataLine = br.ReadLine();
                        metadata = JsonUtil.DeserializeFromString<ReportMetadata>(metadataLine);
                        if (metadata == null) {
                            throw new LicenseKeyException(
                                    "Unable to deserialize metadata from report file.");
                        }
                        ProcessMetadata(metadata);
                        lastString = metadataLine;
                    } else {
                        throw new LicenseKeyException("Unable to parse empty report file.");
                    }
                    bool isFirstError = true;
                    while (br.HasNextLine()) {
                        String line = br.ReadLine();
                        if (String.IsNullOrEmpty(line)) {
                            continue;
                        }
                        lastString = line;
                        try {
                            ProcessLine(line);
                        } catch (Exception e) {
                            if (isFirstError) {
                                isFirstError = false;
                                ITextLogManager.GetLogger(GetType())
                                    .LogError(e, MessageFormatUtil.Format(
                                        "Reading from last file failed. Exception message: \"{0}\".", e.Message));
                            }
                        }
                    }
                    // If the file holds only the metadata line, the hash comes from that line.
                    return new ReportFileData(metadata, CalculateHash(lastString));
                }
            } catch (Exception e) {
                ITextLogManager.GetLogger(GetType())
                    .LogError(MessageFormatUtil.Format(
                            "Reading from last file failed. Exception message: \"{0}\".", e.Message));
                return null;
            }
        }

        /// <summary>
        /// Opens the file for appending on every write and flushes before closing; any exception is
        /// logged and returned as false.
        /// </summary>
        private bool WriteBytes(String filePath, byte[] bytesToWrite) {
            try {
                using (Stream fileOutputStream = PortingUtils.CreateFileAppendOutputStream(filePath)) {
                    fileOutputStream.Write(bytesToWrite);
                    fileOutputStream.Flush();
                    return true;
                }
            } catch (Exception e) {
                ITextLogManager.GetLogger(GetType())
                    .LogError(MessageFormatUtil.Format(
                        "Writing to file failed. Exception message: {0}.", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Prepares the target file and returns the header text to write first, or null for a plain
        /// append. For an unscanned sequence it scans, returning null when it continues an existing
        /// file. An existing file under the threshold gives null. A file at or over the threshold
        /// is archived if due, then the index moves past taken names and the disclaimer is
        /// returned. A missing file gets its directory recreated, plus the warning if this path was
        /// already written.
        /// </summary>
        private String UpdateCurrentFileBeforeWrite() {
            if (sequenceId == null) {
                if (!InitSequenceData()) {
                    return null;
                }
                return disclaimerReadyToWrite;
            }
            if (FileUtil.FileExists(currentFilePath)) {
                if (new FileInfo(currentFilePath).Length >= fileSizeThreshold) {
                    CompressIfRequired();
                    // Skips indexes whose files already exist; for example, a full _4 with _5
                    // present moves on to _6.
                    while (FileUtil.FileExists(currentFilePath)) {
                        IncrementFileIndex();
                    }
                    return disclaimerReadyToWrite;
                }
                return null;
            }
            if (!FileUtil.DirectoryExists(currentDirectory)) {
                FileUtil.CreateDirectories(currentDirectory);
            }
            if (wroteAfterFileUpdate) {
                ITextLogManager.GetLogger(GetType())
                    .LogWarning("Current file to write has been removed during runtime.");
                return disclaimerWithWarningReadyToWrite;
            }
            return disclaimerReadyToWrite;
        }

        /// <summary>
        /// When a chain continues, the metadata hash is the previous line's hash. When a chain
        /// starts, the metadata is first serialized with an empty hash, and that text plus the
        /// sequence UUID is hashed. Returns null if serialization fails.
        /// </summary>
        private String CreateMetadataAsString() {
            ILocalFileServerHelper helper = LocalFileServerHelperKeeper.GetHelper();
            ReportMetadata metadata = new ReportMetadata(helper.GetLicenseKeyVersion(), helper.GetCurrentTime(), CalculateSequenceData(), "");
            String hash = prevHash;
            if (hash == null) {
                String metadataStr = JsonUtil.SerializeToMinimalString(metadata);
                if (metadataStr == null) {
                    return null;
                }
                hash = CalculateHash(metadataStr + sequenceId);
            }
            metadata.SetHash(hash);
            return JsonUtil.SerializeToMinimalString(metadata);
        }

        /// <summary>
        /// Gathers every file of the current sequence except the current one and zips them once at
        /// least filesAmountToArchive exist. With the default of 10, when _10 fills while _0 to _9
        /// are present, _0 to _9 are archived.
        /// </summary>
        private void CompressIfRequired() {
            IList<String> existingRegularFilesPaths = new List<String>(filesAmountToArchive);
            String[] listOfFiles = FileUtil.ListFilesInDirectory(currentDirectory, false);
            if (listOfFiles != null && listOfFiles.Length != 0) {
                foreach (String filePath in listOfFiles) {
                    if (new FileInfo(filePath).Name.Matches(currentFileNamePattern) && !filePath.Equals(currentFilePath)) {
                        existingRegularFilesPaths.Add(filePath);
                    }
                }
            }
            if (existingRegularFilesPaths.Count >= filesAmountToArchive) {
                String archivePath;
                // Repeats while an archive with the same time-stamped name already exists.
                do {
                    archivePath = PortingUtils.ConstructFileByDirectoryAndName(currentDirectory, GetReportFilePrefix() + sequenceId + "_"
                            + DateTimeUtil.GetRelativeTime(DateTimeUtil.GetCurrentUtcTime()) + "." + ARCHIVE_EXTENSION).FullName;
                } while (FileUtil.FileExists(archivePath));
                PortingUtils.CompressFiles(existingRegularFilesPaths, archivePath);
            }
        }

        /// <summary>
        /// The path update clears wroteAfterFileUpdate, and the archive pattern follows the new
        /// sequence.
        /// </summary>
        private void SetInitialFileData(String sequenceId, int fileIndex, String prevHash) {
            this.sequenceId = sequenceId;
            this.fileIndex = fileIndex;
            this.prevHash = prevHash;
            UpdateCurrentFilePath();
            currentFileNamePattern = ConstructFileNamePattern(sequenceId);
        }

        private void IncrementFileIndex() {
            fileIndex++;
            UpdateCurrentFilePath();
        }

        private void UpdateCurrentFilePath() {
            if (sequenceId != null) {
                currentFilePath = PortingUtils.ConstructFileByDirectoryAndName(currentDirectory, GetReportFilePrefix() + sequenceId + "_" +
                    fileIndex + "." + GetReportFileExtension()).FullName;
            } else {
                currentFilePath = null;
            }
            wroteAfterFileUpdate = false;
        }

        /// <summary>
        /// Picks the matching file with the highest index across all sequences, keeping the first
        /// one seen on ties. If that file parses and has the same license key version, writing
        /// continues in it and false means no header is needed. A different version moves to the
        /// next index and needs a header. An empty directory, no matching file, a failed parse or
        /// any exception starts a new UUID sequence.
        /// </summary>
        private bool InitSequenceData() {
            try {
                String[] files = FileUtil.ListFilesInDirectory(currentDirectory, false);
                if (files == null || files.Length == 0) {
                    SetNewFileSequenceData();
                    return true;
                }
                // Starting at -1 lets a file with index 0 be selected.
                int fileIndex = -1;
                String id = null;
                String lastFilePath = null;
                foreach (String filePath in files) {
                    String fileName = new FileInfo(filePath).Name;
                    Matcher commonReportFileNameMatcher = Matcher.Match(COMMON_REPORT_FILE_NAME_PATTERN, fileName);
                    if (commonReportFileNameMatcher.Matches()) {
                        // Group 2 holds the index digits; a value too large for int throws, and a
                        // new sequence is started.
                        int curFileIndex = Convert.ToInt32(commonReportFileNameMatcher.Group(2), System.Globalization.CultureInfo.InvariantCulture);
                        if (fileIndex < curFileIndex) {
                            fileIndex = curFileIndex;
                            lastFilePath = filePath;
                            id = commonReportFileNameMatcher.Group(1);
                        }
                    }
                }
                ReportFileData lastDataForMetadata = ParseLastReportFile(lastFilePath);
                if (lastDataForMetadata != null) {
                    SetContinueSequenceData(id, fileIndex, lastDataForMetadata.GetLastHash());
                    String version = lastDataForMetadata.GetMetadata().GetLicensekeyVersion();
                    if (LocalFileServerHelperKeeper.GetHelper().GetLicenseKeyVersion().Equals(version)) {
                        return false;
                    } else {
                        IncrementFileIndex();
                    }
                    return true;
                }
            } catch (Exception e) {
                ITextLogManager.GetLogger(GetType()).LogError(e,
                        MessageFormatUtil.Format("Sequence initialization failed. Exception message: {0}.", e.Message));
            }
            SetNewFileSequenceData();
            return true;
        }

        /// <summary>
        /// Anchors prefix, id, "_", digits, "." and extension; prefix and extension go in as regex
        /// text, and idPart is either a literal UUID or the UUID group.
        /// </summary>
        private String ConstructFileNamePattern(String idPart) {
            if (idPart == null) {
                return null;
            }
            return "^" + GetReportFilePrefix() + idPart + "_(\\d+)\\." + GetReportFileExtension() + "$";
        }

        private static byte[] Encode(String toEncode) {
            if (toEncode != null) {
                return ((Encoding.UTF8)).GetBytes(toEncode);
            }
            return null;
        }
    }
}
