// Stand-in for iText.Commons (not served by any registry here): the log manager that 008 calls.
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace iText.Commons {
    /// <summary>Hands out loggers for iText types; nothing here is set up to record them.</summary>
    public static class ITextLogManager {
        private static readonly ILoggerFactory loggerFactory = NullLoggerFactory.Instance;

        public static ILogger GetLogger(Type type) {
            return loggerFactory.CreateLogger(type);
        }
    }
}
