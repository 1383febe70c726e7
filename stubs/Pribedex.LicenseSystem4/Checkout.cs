// Stand-in for Pribedex.LicenseSystem4 (the Flex licence checkout): the vendor library is served by
// no registry here and no licence server can be reached. A checkout is never granted. Only the
// members the Flex licence handler (009) calls.
using System;

namespace Pribedex.LicenseSystem4
{
    public class Checkout : IDisposable
    {
        public Checkout(string feature, string program)
        {
            LastError = "No licence server: the checkout is not granted.";
        }

        public string LastError { get; }

        public bool IsStillCheckedOut => false;

        public void Dispose()
        {
        }
    }
}
