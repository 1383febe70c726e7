using System;
using System.IO;
using Common.FileManagement;
using Common.Implementations;
using Common.InversionOfControl.Base;
using PREFAB;
using Xunit;

// The container is global and tests of several collections rebind it: the collections run one after
// another, so no binding changes under a running test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests.Start
{
    /// <summary>
    /// The main program's wiring, made once for the whole test run as App makes it at the start,
    /// with the user's folders pointed at a temporary folder of the tests.
    /// </summary>
    internal static class TheProgram
    {
        private static readonly Lazy<string> Folder = new(() =>
        {
            CompositionRoot.Bind();
            // App's BindViews binds the pages, WPF controls that don't load here: navigation runs without them.
            IoC.Kernel.Bind<IApplicationPageHelpers>().ToMethod(ctx => null);
            var folder = Path.Combine(Path.GetTempPath(), "prefab-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var locations = IoC.Get<IDefaultFileLocations>();
            locations.OtherSettingsPathDirectoryPath = folder;
            locations.DefaultSettingsFilePath = Path.Combine(folder, "Default Settings.json");
            locations.LoggerPath = Path.Combine(folder, "PREFABLogger.log");
            locations.UserDirectoryLocation = folder;
            return folder;
        });

        /// <summary>The tests' folder, once the program is wired.</summary>
        public static string Start() => Folder.Value;
    }
}
