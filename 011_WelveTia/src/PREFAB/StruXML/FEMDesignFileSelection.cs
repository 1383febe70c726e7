/*
 * Locates analysis result sets in temporary directories and picks one for import. GetPidPaths
 * scans each directory from the path service for "FD"-numbered ".101" files, and pairs each number
 * with the project path stored in a matching ".pfpaths" file. Read and OpenFemDesignResultFile
 * choose a number from that map and write the "FD" file name and its directory into the shared
 * IFileLocations. When several result sets exist, Read asks the user through a combo box ordered
 * by newest result file. OpenFemDesignResultFile can also launch the external program on a project
 * file and poll until its result set appears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Common.ViewModels.Dialogs.ComboBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.Dialogs.VerifyBox;
using Common.InversionOfControl.Base;
using Domain.File.IO;
using Domain.Language.ImportStruXML;
using Domain.License;
using Domain.Services.Paths;
using Microsoft.Win32;
using PREFAB.Dialogs.ElementImport;

namespace PREFAB.StruXML
{
    public class FEMDesignFileSelection
    {
        private readonly IFileLocations fileLocations;
        private readonly IPathService pathService;
        private readonly ILicenseSystemAccessor licenseSystemAccessor;
        private readonly ImportStruXMLLanguage language = new ImportStruXMLLanguage();

        public FEMDesignFileSelection(IFileLocations fileLocations, IPathService pathService,
            ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.fileLocations = fileLocations;
            this.pathService = pathService;
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        /// <summary>
        /// Returns true with fileLocations filled when the chosen set has both a ".struxml" and a
        /// ".101" file. fileName is then the saved project path, or the number followed by a
        /// not-saved label. Returns false when there are no sets, when the user cancels, or when
        /// either file is missing.
        /// </summary>
        public bool Read(DialogImportStruXML dialog, out string fileName)
        {
            fileName = string.Empty;

            var allPidPaths = GetPidPaths();

            if (allPidPaths.Count == 0)
                return false;

            // Each number gets a fresh Guid key because the combo box items and its selected value
            // are identified by Guid; after the choice the Guid is mapped back to the number and
            // path.
            Dictionary<Guid, KeyValuePair<int, string>> pid = new();
            foreach (var pidPath in allPidPaths)
                pid.Add(Guid.NewGuid(), pidPath);

            // With a single result set this default is used without asking the user.
            var selectedGuid = pid.Keys.First();
            var verified = true;
            if (allPidPaths.Count > 1)
            {
                Thread.Sleep(1000);
                var comboBoxDialogViewModel = new ComboBoxDialogViewModel();

                // Newest first, by last write time of the ".101" file; the first entry is
                // preselected below.
                var orderedPids = OrderPIDsByWriteTime(allPidPaths.Keys.ToList());
                foreach (var orderedPid in orderedPids)
                {
                    var guid = pid
                        .First(x => x.Value.Key == orderedPid)
                        .Key;

                    var pidPath = pid.First(x => x.Value.Key == orderedPid).Value;

                    string path = pidPath.Value;
                    // A set with no stored path is shown as the unpadded number plus the not-saved
                    // label, e.g. 42 becomes "42" followed by the label.
                    var comboBoxItem = new ComboBoxViewModel(guid,
                        path != null ? Path.GetFileName(path) : $"{orderedPid} {language.NotSaved}",
                        path);
                    comboBoxDialogViewModel.Items.Add(comboBoxItem);
                }

                comboBoxDialogViewModel.Title = language.ChooseFile;
                comboBoxDialogViewModel.MessageStringBuilder.Append(language.MoreFiles);
                comboBoxDialogViewModel.SelectedValue = pid
                    .First(x => x.Value.Key == System.Linq.Enumerable
                        .First(orderedPids))
                    .Key;

                IoC.UI.ShowComboBoxMessageThreadSafe(comboBoxDialogViewModel);

                selectedGuid = comboBoxDialogViewModel.SelectedValue;
                verified = comboBoxDialogViewModel.Verified;
            }

            // verified stays true when no dialog was shown, so a single set always proceeds.
            if (!verified)
            {
                dialog.Cancel();
                return false;
            }

            var selected = pid[selectedGuid];
            // D6 pads the number to six digits, e.g. 42 becomes "FD000042", which matches the
            // names parsed in GetPidPaths.
            fileLocations.FEMDesignFileName = $"FD{selected.Key:D6}";

            fileLocations.FEMDesignTempDirectory = FindTempDirectory(fileLocations.FEMDesignFileName);

            var struXMLFilePath = Path.Combine(fileLocations.FEMDesignTempDirectory, fileLocations.FEMDesignFileName);
            // The model export and the result file must sit side by side. Otherwise both shared
            // locations are cleared so later steps see no selection.
            if (!File.Exists(struXMLFilePath + ".struxml") || !File.Exists(struXMLFilePath + ".101"))
            {
                fileLocations.FEMDesignFileName = null;
                fileLocations.FEMDesignTempDirectory = null;
                return false;
            }

            // Here the number is zero-padded, e.g. "000042" followed by the not-saved label.
            fileName = selected.Value ?? $"{selected.Key:D6} {language.NotSaved}";
            return true;
        }

        /// <summary>
        /// Drops the last three characters of the calculation file name to get the project path,
        /// e.g. "model.abcdef" gives "model.abc". It then looks for a result set whose stored path
        /// equals that exactly. If none exists and the project file is present, it starts the
        /// external program on the project and repeats the scan after 1.5 s, then once a second for
        /// up to 100 rounds, about 100 s in all. Returns false when the project file is absent or
        /// no set appears in time.
        /// </summary>
        public bool OpenFemDesignResultFile(DialogProgressBoxViewModel dialog, string fileCalculation)
        {
            var fileProject = fileCalculation.Substring(0, fileCalculation.Length - 3);
            foreach (var pidPath in GetPidPaths())
                if (pidPath.Value == fileProject)
                {
                    fileLocations.FEMDesignFileName = $"FD{pidPath.Key:D6}";
                    fileLocations.FEMDesignTempDirectory = FindTempDirectory(fileLocations.FEMDesignFileName);
                    return true;
                }

            if (!File.Exists(fileProject))
                return false;

            // Progress messages are appended before the launch and before polling so the dialog
            // shows which stage is running.
            dialog.MessageStringBuilder.AppendLine(language.CreatingStruXML);
            RunFileWithFEMDesign(fileProject);

            dialog.MessageStringBuilder.AppendLine(language.ReadResultFile);

            Thread.Sleep(1500);
            for (var i = 0; i < 100; i++)
            {
                foreach (var pidPath in GetPidPaths())
                    if (pidPath.Value == fileProject)
                    {
                        fileLocations.FEMDesignFileName = $"FD{pidPath.Key:D6}";
                        fileLocations.FEMDesignTempDirectory = FindTempDirectory(fileLocations.FEMDesignFileName);
                        return true;
                    }

                Thread.Sleep(1000);
            }

            return false;
        }

        public bool AnyFilesCalculated()
        {
            return GetPidPaths().Count > 0;
        }

        /// <summary>
        /// Returns numbers newest first by the ".101" file's last write time. When a number has
        /// result files in several directories, the last directory scanned sets its time; numbers
        /// with no file found are left out.
        /// </summary>
        private List<int> OrderPIDsByWriteTime(List<int> pids)
        {
            var pidTimestamps = new Dictionary<int, DateTime>();

            foreach (var dir in pathService.GetTempFemDesignDirectories())
            {
                foreach (var pid in pids)
                {
                    var resultFile = Path.Combine(dir, $"FD{pid:D6}.101");
                    if (File.Exists(resultFile))
                        pidTimestamps[pid] = File.GetLastWriteTime(resultFile);
                }
            }

            return pidTimestamps
                .OrderByDescending(x => x.Value)
                .Select(x => x.Key)
                .ToList();
        }

        /// <summary>
        /// Walks version numbers from 50 down to 25 so the highest installed version wins. The
        /// plain key is tried only when the license reports commercial use, while the educational
        /// key is tried for every number. Returns an empty string when nothing is found.
        /// </summary>
        public string InstallationDirectory()
        {
            for (var i = 50; i >= 25; i--)
            {
                var versionKey = "SOFTWARE\\PribeDex\\FEM-Design " + i;
                if (licenseSystemAccessor.Current.IsCommercialAsync().Result)
                {
                    var path = TryGetInstallPath(versionKey);
                    if (path != null)
                        return path;
                }

                var eduKey = versionKey + " Educational";
                var eduPath = TryGetInstallPath(eduKey);
                if (eduPath != null)
                    return eduPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null when either the key or its "inst_dir" value is absent.
        /// </summary>
        private string TryGetInstallPath(string reg)
        {
            using var regKey = Registry.LocalMachine.OpenSubKey(reg);
            return regKey?.GetValue("inst_dir")?.ToString();
        }

        /// <summary>
        /// Does nothing when no installation is found. The file path is wrapped in quotes so a path
        /// with spaces stays one argument. A failing start is retried up to five times, 500 ms
        /// apart, and after the fifth failure it gives up without reporting.
        /// </summary>
        public void RunFileWithFEMDesign(string filePath)
        {
            var installDir = InstallationDirectory();

            if (string.IsNullOrEmpty(installDir))
                return;

            var exePath = Path.Combine(installDir, "fd3dstruct.exe");

            var psi = new ProcessStartInfo
            {
                FileName = exePath,
                Arguments = "\"" + filePath + "\"",
                UseShellExecute = false,
                WorkingDirectory = installDir,
                WindowStyle = ProcessWindowStyle.Normal
            };
            for (var i = 0; i < 5; i++)
                try
                {
                    Process.Start(psi);
                    break;
                }
                catch
                {
                    Thread.Sleep(500);
                }
        }

        /// <summary>
        /// Returns the first directory holding any file whose name begins with the prefix, ignoring
        /// case, or null if there is none; a directory that cannot be listed is skipped.
        /// </summary>
        private string FindTempDirectory(string prefix)
        {
            var dirs = pathService.GetTempFemDesignDirectories();
            foreach (var dir in dirs)
                try
                {
                    var files = Directory.GetFiles(dir);
                    if (files.Any(file => Path.GetFileName(file)
                            .StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
                        return dir;
                }
                catch
                {
                }

            return null;
        }

        /// <summary>
        /// Maps each result number to the full text of its ".pfpaths" file, or to null when that
        /// file is absent.
        /// </summary>
        private Dictionary<int, string> GetPidPaths()
        {
            var result = new Dictionary<int, string>();

            foreach (var dir in pathService.GetTempFemDesignDirectories())
            {
                try
                {
                    if (!Directory.Exists(dir)) continue;

                    foreach (var file in Directory.GetFiles(dir, "*.101"))
                    {
                        var name = Path.GetFileName(file);
                        // A name must be longer than 8 characters, start with "FD" and carry six
                        // parseable characters after that. For example "FD000042.101" yields 42,
                        // while "FD123.101" is skipped because "123.10" is not an integer.
                        if (name.Length <= 8 ||
                            !name.StartsWith("FD", StringComparison.OrdinalIgnoreCase) ||
                            !int.TryParse(name.Substring(2, 6), out var pid)) continue;

                        var pidFile = Path.Combine(dir, $"FD{pid:D6}.pfpaths");
                        var path = File.Exists(pidFile) ? File.ReadAllText(pidFile) : null;

                        // A number found in several directories keeps the path from the last
                        // directory scanned.
                        result[pid] = path;
                    }
                }
                catch (Exception e)
                {
                    // A failing directory is logged and scanning continues with the next one.
                    IoC.Logger.Info(e.ToString());
                }
            }

            return result;
        }
    }
}
