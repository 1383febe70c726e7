/*
 * Lists installed program versions by probing local-machine registry keys for each version number
 * from 21 to 99 with each of three suffix variants. A version is kept only when its key holds an
 * "inst_dir" value.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace PREFAB.StruXML
{
    public static class FEMDesign
    {
        public static List<string> GetFEMDesignVersionsInstalled()
        {
            var versions = new List<string>();
            var ignore = new List<string> { string.Empty, " Night Install", " Educational" };

            for (var version = 21; version < 100; version++)
            {
                foreach (var t in ignore)
                {
                    // Lookup failures are swallowed, so a key that cannot be read counts as not
                    // installed.
                    try
                    {
                        using var key =
                            Registry.LocalMachine.OpenSubKey($"Software\\PribeDex\\FEM-Design {version}{t}");
                        if (key?.GetValue("inst_dir") is not null)
                            versions.Add($"FEM-Design {version}{t}");
                    }
                    catch
                    {
                    }
                }
            }

            return versions;
        }
    }
}
