/*
 * Sends log lines to a log4net logger and ends each with the caller's file name, member and line.
 * Every level has a message-only and a message-with-exception overload, both built by Format so
 * the suffix matches. OpenLog opens the log file named by IDefaultFileLocations in its associated
 * program.
 */
namespace Common.Implementations
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Common.FileManagement;
    using Common.InversionOfControl;
    using log4net;

    /// <summary>
    /// Writes through log4net, which the program's start configures; each line names the caller's
    /// file, member and line.
    /// </summary>
    public sealed class Log : ILogger
    {
        /// <summary>
        /// Taken once per instance by this class's type; the log4net setup decides where lines land
        /// and which levels pass.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(typeof(Log));
        private readonly IDefaultFileLocations defaultFileLocations;

        /// <summary>
        /// Only LoggerPath is read from the locations, and only in OpenLog.
        /// </summary>
        public Log(IDefaultFileLocations defaultFileLocations)
        {
            this.defaultFileLocations = defaultFileLocations;
        }

        /// <summary>
        /// Only the file name of the caller's path is kept: "Saved", "C:\src\Foo.cs", "Save", 42
        /// gives "Saved [Foo.cs Save:42]"; with all defaults it gives "Saved [ :0]".
        /// </summary>
        private static string Format(string message, string callerFilePath, string callerName, int callerLineNumber) =>
            $"{message} [{Path.GetFileName(callerFilePath)} {callerName}:{callerLineNumber}]";

        public void Debug(string message, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Debug(Format(message, callerFilePath, callerName, callerLineNumber));

        /// <summary>
        /// The exception goes to log4net as its own argument rather than into the formatted text.
        /// </summary>
        public void Debug(string message, Exception exception, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Debug(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Error(string message, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Error(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Error(string message, Exception exception, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Error(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Fatal(string message, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Fatal(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Fatal(string message, Exception exception, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Fatal(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Info(string message, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Info(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Info(string message, Exception exception, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Info(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Warn(string message, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Warn(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Warn(string message, Exception exception, string callerFilePath = "", string callerName = "", int callerLineNumber = 0) =>
            log.Warn(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void OpenLog()
        {
            // A missing file does nothing. UseShellExecute true lets the shell open the path with
            // the program tied to its extension; without it Process.Start would try to run the log
            // file itself.
            if (System.IO.File.Exists(defaultFileLocations.LoggerPath))
                Process.Start(new ProcessStartInfo(defaultFileLocations.LoggerPath) { UseShellExecute = true });
        }
    }
}
