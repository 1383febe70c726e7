/*
 * Describes one supported file type with its display name and extensions, and builds a
 * semicolon-separated wildcard filter from them.
 */
using System.Collections.Generic;
using Common.DataModels;

namespace Common.FileManagement.SupportedFile
{
    public sealed class SupportedFile
    {
        public FileTypes FileType { get; set; }
        public string Name { get; set; }
        public List<string> Extensions { get; set; } = new List<string>();

        public string SupportedExtensionToStringFilterConverter()
        {
            // For extensions ["dxf", "txt"] this yields "*.dxf;*.txt;", keeping a trailing
            // semicolon. An empty list yields "".
            string filter = "";

            foreach (var extension in this.Extensions)
                filter += "*." + extension + ";";

            return filter;
        }
    }
}
