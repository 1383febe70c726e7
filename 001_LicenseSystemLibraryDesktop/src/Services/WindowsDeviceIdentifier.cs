/*
 * Produces a Windows device ID by trying three sources in turn and returning the first usable one.
 * A registry value that is null or empty, or any exception from the registry read, moves on to
 * WMI. Only the listed exception types from WMI lead to a generated ID; any other WMI error
 * reaches the caller. Each source is a protected virtual method, so a subclass can replace it.
 */
using LicenseSystemLibrary.Core.Abstractions;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Slascone.Client.DeviceInfos;
using System;
using System.Management;

namespace LicenseSystemLibrary.Desktop.Services
{
    /// <summary>
    /// Windows implementation of <see cref="IDeviceIdentifier"/>. Prefers the machine
    /// GUID from <c>HKLM\SOFTWARE\Microsoft\Cryptography\MachineGuid</c> (no WMI
    /// dependency) and falls back to the WMI computer system product ID, then to a generated GUID.
    /// </summary>
    internal class WindowsDeviceIdentifier : IDeviceIdentifier
    {
        private readonly ILogger<WindowsDeviceIdentifier> _logger;

        public WindowsDeviceIdentifier(ILogger<WindowsDeviceIdentifier> logger)
        {
            _logger = logger;
        }

        public string GetDeviceId()
        {
            try
            {
                var machineGuid = GetMachineGuidFromRegistry();
                if (!string.IsNullOrEmpty(machineGuid))
                {
                    _logger.LogDebug("Device ID derived via registry MachineGuid");
                    return machineGuid;
                }
            }
            catch (Exception ex)
            {
                // Falling back to WMI
                _logger.LogDebug(ex, "Registry MachineGuid lookup failed, falling back to WMI");
            }

            try
            {
                var deviceId = GetWindowsDeviceId();
                _logger.LogDebug("Device ID derived via WMI");
                return deviceId;
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException or ManagementException or System.IO.FileNotFoundException or System.IO.FileLoadException or BadImageFormatException or TypeLoadException)
            {
                // Fallback to GUID
                _logger.LogDebug(ex, "Device ID generated as fallback GUID");
                return CreateFallbackDeviceId();
            }
        }

        protected virtual string GetWindowsDeviceId()
        {
            return WindowsDeviceInfos.ComputerSystemProductId;
        }

        protected virtual string GetMachineGuidFromRegistry()
        {
            using var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
            // Gives null when the key is absent, because OpenSubKey then returns null, or when the
            // value is not a string; the using declaration disposes the key.
            return key?.GetValue("MachineGuid") as string;
        }

        protected virtual string CreateFallbackDeviceId()
        {
            // A new GUID is made on each call, so this ID changes every time it is used; the
            // suffix marks it as generated.
            return $"{Guid.NewGuid()}-fallback";
        }
    }
}
