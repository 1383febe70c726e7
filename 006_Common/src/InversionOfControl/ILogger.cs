/*
 * Logging contract with five severities (Debug, Info, Warn, Error and Fatal), each offered with
 * and without an exception, plus a parameterless OpenLog.
 */
namespace Common.InversionOfControl
{
	using System;
	using System.Runtime.CompilerServices;

    public interface ILogger
    {
        /// <summary>
        /// The caller attributes make the compiler fill in the calling file, member and source
        /// position at each call site, so callers normally pass only the message. Passing those
        /// arguments explicitly overrides the filled-in values.
        /// </summary>
        void Debug(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

		/// <summary>
		/// Exception overloads place the exception directly after the message, so the optional
		/// caller-info parameters stay last and are still filled in automatically.
		/// </summary>
		void Debug(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Error(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

		void Error(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Fatal(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

		void Fatal(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Info(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

		void Info(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Warn(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

		void Warn(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

		/// <summary>
		/// OpenLog is the only member with no message or caller information.
		/// </summary>
		void OpenLog();
    }
}
