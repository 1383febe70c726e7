/*
 * Reports the entry assembly's name and version and the OS version string, returning "unknown"
 * when there is no entry assembly or version.
 */
using System;
using System.Reflection;

namespace LicenseSystemLibrary.Core.Abstractions;

public sealed class DefaultEnvironmentInfo : IEnvironmentInfo
{
    public static readonly DefaultEnvironmentInfo Instance = new();

    public string SoftwareVersion =>
        Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "unknown";

    public string OperatingSystem => Environment.OSVersion.VersionString;

    public string AssemblyName =>
        Assembly.GetEntryAssembly()?.GetName().Name ?? "unknown";
}
