/*
 * Lists the SupportedFile entries available for import and for export separately.
 */
using System.Collections.Generic;

namespace Common.FileManagement.SupportedFile;

public interface ISupportedFileTypes
{
    IEnumerable<SupportedFile> Import();
    IEnumerable<SupportedFile> Export();
}
