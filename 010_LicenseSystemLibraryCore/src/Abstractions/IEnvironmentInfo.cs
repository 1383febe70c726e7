/*
 * Exposes read-only facts about the running application and operating system.
 */
using System;
using System.Reflection;

namespace LicenseSystemLibrary.Core.Abstractions;

public interface IEnvironmentInfo
{
    string SoftwareVersion { get; }
    string OperatingSystem { get; }
    string AssemblyName { get; }

}
