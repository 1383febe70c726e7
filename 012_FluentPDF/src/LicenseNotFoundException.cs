/*
 * Exception thrown when a licensed operation is used without a license; the parameterless form
 * carries a fixed default message.
 */
using System;

namespace FluentPDF
{
    public class LicenseNotFoundException : Exception
    {
        public LicenseNotFoundException() : base("No license was found.")
        {
        }

        public LicenseNotFoundException(string message) : base(message)
        {
        }

        public LicenseNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
