/*
 * Reports whether another live process has the same name as this one, leaving out the current
 * process by Id. Any exception while listing processes gives false. A process that has exited, or
 * whose handle cannot be read, does not count.
 */
using System.Diagnostics;
using System.Linq;

namespace Common.Services
{
    public class MultipleInstanceCheckerService : IMultipleInstanceCheckerService
    {
        public bool AreMultipleInstancesRunning()
        {
            try
            {
                Process current = Process.GetCurrentProcess();
                return Process.GetProcessesByName(current.ProcessName)
                            .Where(p => p.Id != current.Id)
                            .Any(IsAccessibleProcess);
            }
            // catch everything to be absolutely sure no external calls modify the function behavior
            catch
            {
                return false;
            }
        }

        private bool IsAccessibleProcess(Process p)
        {
            try
            {
                // Reading Handle throws when the process cannot be opened, and the catch below
                // then counts that process as not running.
                return !p.HasExited && p.Handle != null;
            }
            catch
            {
                return false;
            }
        }
    }
}
