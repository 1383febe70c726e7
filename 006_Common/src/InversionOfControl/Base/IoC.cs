namespace Common.InversionOfControl.Base
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.Services;
    using Ninject;

    /// <summary>
    /// The program's one container. Every resolve reads the current bindings, so a Rebind made at
    /// run time is seen by the next Get.
    /// </summary>
    public static class IoC
    {
        public static IKernel Kernel { get; } = new StandardKernel();

        public static IUIManager UI => Get<IUIManager>();

        /// <summary>
        /// Null until a logger is bound, so shutdown code can log with ?. before the start is done.
        /// </summary>
        public static ILogger Logger => GetAll<ILogger>().FirstOrDefault();

        /// <summary>
        /// The general texts; callers name progress dialogs by its keys (nameof).
        /// </summary>
        public static Common.Language.Default.DefaultLanguage Language => Get<Common.Language.Default.DefaultLanguage>();

        public static T Get<T>() => Kernel.Get<T>();

        public static IEnumerable<T> GetAll<T>() => Kernel.GetAll<T>();
    }
}
