using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Common.StaticFunctions
{
    /// <summary>
    /// Derives GUIDs deterministically, so the same input always yields the same output across
    /// runs.
    /// </summary>
    public static class GuidTransformer
    {
        public static Guid HashGuid(Guid originalGuid)
        {
            using MD5 md5 = MD5.Create();
            // Hashes the default text form of the GUID, so the result depends on that exact
            // formatting.
            byte[] inputBytes = Encoding.UTF8.GetBytes(originalGuid.ToString());
            byte[] hashBytes = md5.ComputeHash(inputBytes);

            // Set the version and variant fields in the GUID hash
            hashBytes[6] = (byte)((hashBytes[6] & 0x0F) | (3 << 4)); // Version 3 (Name-based)
            hashBytes[8] = (byte)((hashBytes[8] & 0x3F) | 0x80); // Variant (RFC 4122)

            // MD5 output is 16 bytes, exactly the size of a GUID, so the whole hash is used.
            byte[] hashedGuidBytes = new byte[16];
            Array.Copy(hashBytes, 0, hashedGuidBytes, 0, 16);

            return new Guid(hashedGuidBytes);
        }

        /// <summary>
        /// A null sequence fails inside ToList before the argument check below is reached.
        /// </summary>
        public static Guid CombineGuids(IEnumerable<Guid> guids)
        {
            return CombineGuids(guids.ToList());
        }

        public static Guid CombineGuids(List<Guid> guids)
        {
            if (guids == null || guids.Count == 0)
            {
                throw new ArgumentException("At least one GUID is required.");
            }
            // Sorting first makes the result independent of input order; duplicates are kept, so
            // {a, a} hashes differently from {a}.
            guids = guids.OrderBy(g => g.ToString("N")).ToList();
            using var sha256 = SHA256.Create();
            var guidStringBuilder = new StringBuilder();

            foreach (Guid guid in guids)
            {
                // Convert the GUID to a string and add it to the StringBuilder
                guidStringBuilder.Append(guid.ToString("N"));
            }

            // Convert the concatenated GUIDs to bytes and compute the hash
            byte[] inputBytes = Encoding.UTF8.GetBytes(guidStringBuilder.ToString());
            byte[] hashBytes = sha256.ComputeHash(inputBytes);

            // Create a new GUID from the first 16 bytes of the hash (truncate if needed)
            byte[] truncatedHashBytes = new byte[16];
            // SHA-256 yields 32 bytes; only the first 16 are used, and no version or variant bits
            // are set here.
            Array.Copy(hashBytes, truncatedHashBytes, 16);
            return new Guid(truncatedHashBytes);
        }
    }
}
