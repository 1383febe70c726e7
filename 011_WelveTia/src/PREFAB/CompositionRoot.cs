using Common.FileManagement;
using Common.Implementations;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using WelveTia.Implementations.Common.FileManagement;

namespace PREFAB
{
    /// <summary>
    /// Every binding of the main program, in one plain class: App calls Bind once at the start,
    /// and the tests build the program's classes through the same wiring.
    /// </summary>
    public static class CompositionRoot
    {
        public static void Bind()
        {
            // File locations come first: the logger and the settings read them.
            IoC.Kernel.Bind<IDefaultFileLocations>().To<DefaultFileLocations>().InSingletonScope();
            IoC.Kernel.Bind<ILogger>().To<Log>().InSingletonScope();
            IoC.Kernel.Bind<IFileManager>().To<FileManager>().InSingletonScope();
        }
    }
}
