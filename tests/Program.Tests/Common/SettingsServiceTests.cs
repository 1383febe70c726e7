/*
 * Checks that DataServiceSettings keeps settings and recent files between runs. Each test gets its
 * own TestFileLocations, writes through one DataServiceSettings, then builds a second one on the
 * same locations and reads from that. The second instance has to read the values back through the
 * files, so these asserts only pass if the writes were stored. The recent-file list is expected to
 * put the newest file first, keep at most ten entries, and move a reopened path to the top instead
 * of listing it twice.
 */
using System.IO;
using System.Linq;
using Common.File.IO.Settings;
using Common.FileManagement;
using Common.Services.Settings;
using Xunit;

namespace Program.Tests.Common
{
    /// <summary>
    /// The settings page writes through DataServiceSettings, which keeps the settings and the
    /// recent files as JSON through IFileManager; the next start reads them back.
    /// </summary>
    public class SettingsServiceTests
    {
        /// <summary>
        /// Calling this again with the same locations stands for the next program start. Both
        /// stores share one FileManager.
        /// </summary>
        private static DataServiceSettings Start(IDefaultFileLocations locations)
        {
            var fileManager = new FileManager();
            return new DataServiceSettings(new DatabaseSettings(locations, fileManager), new DatabaseRecentFiles(locations, fileManager));
        }

        [Fact]
        public void SettingsAndRecentFilesAreReadBackAtTheNextStart()
        {
            using var locations = new TestFileLocations();
            var settings = Start(locations);
            settings.UpdateTheme(true);
            settings.UpdateCompanyName("Concrete Ltd");
            settings.UpdateLanguage("sv-SE");
            settings.AddRecentFile("/projects/a.pfp");
            settings.AddRecentFile("/projects/b.struxml");

            var next = Start(locations);

            Assert.True(next.GetTheme());
            Assert.Equal("Concrete Ltd", next.GetCompanyName());
            Assert.Equal("sv-SE", next.GetLanguage());
            // The file added last comes first, so b comes before a.
            Assert.Equal(new[] { "/projects/b.struxml", "/projects/a.pfp" }, next.GetRecentFiles().Select(file => file.FullPath));
        }

        [Fact]
        public void MissingSettingsFileGivesTheDefaultsAndWritesThem()
        {
            using var locations = new TestFileLocations();

            var settings = Start(locations);

            Assert.False(settings.GetTheme());
            Assert.Equal("en-GB", settings.GetLanguage());
            Assert.Equal(LicenseSystemType.Web, settings.GetLicenseSystemType());
            Assert.Empty(settings.GetRecentFiles());
            // When no settings file exists, the first start must write the defaults to disk as
            // well as return them.
            Assert.True(File.Exists(locations.DefaultSettingsFilePath));
        }

        [Fact]
        public void ReopenedFileMovesToTheTopAndOnlyTenAreKept()
        {
            using var locations = new TestFileLocations();
            var settings = Start(locations);
            // Adds paths 0 to 11. With the cap of ten, 0 and 1 fall off. Re-adding 5 then gives
            // the order 5, 11, 10, 9, 8, 7, 6, 4, 3, 2.
            for (var i = 0; i < 12; i++)
            {
                settings.AddRecentFile($"/projects/{i}.pfp");
            }

            settings.AddRecentFile("/projects/5.pfp");

            var paths = Start(locations).GetRecentFiles().Select(file => file.FullPath).ToList();
            Assert.Equal(10, paths.Count);
            Assert.Equal("/projects/5.pfp", paths[0]);
            Assert.Single(paths, path => path == "/projects/5.pfp");
            Assert.DoesNotContain("/projects/0.pfp", paths);
        }

        [Fact]
        public void OpenedFileIsRecordedWhenTheStoredRecentListIsNull()
        {
            using var locations = new TestFileLocations();
            // Seeds a stored recent-file list that is null before the first start. Adding a file
            // must still work and be saved.
            File.WriteAllText(Path.Combine(locations.OtherSettingsPathDirectoryPath, "Recent Files.json"), "{ \"RecentFiles\": null }");
            var settings = Start(locations);

            settings.AddRecentFile("/projects/a.pfp");

            Assert.Equal(new[] { "/projects/a.pfp" }, Start(locations).GetRecentFiles().Select(file => file.FullPath));
        }

        [Fact]
        public void RemovedRecentFileStaysRemoved()
        {
            using var locations = new TestFileLocations();
            var settings = Start(locations);
            settings.AddRecentFile("/projects/a.pfp");
            settings.AddRecentFile("/projects/gone.pfp");

            settings.RemoveRecentFile("/projects/gone.pfp");

            Assert.Equal(new[] { "/projects/a.pfp" }, Start(locations).GetRecentFiles().Select(file => file.FullPath));
        }
    }
}
