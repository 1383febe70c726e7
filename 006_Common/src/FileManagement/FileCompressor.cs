namespace Common.FileManagement;

using System.IO;
using System.IO.Compression;
using System.Linq;

/// <summary>
/// A compressed project file is a zip archive with one entry: the JSON, under the name of the
/// scrambler tag that says which licence wrote it.
/// </summary>
public static class FileCompressor
{
    public static void Compress(string filePath, string json, string scrambler)
    {
        using var archive = new ZipArchive(new FileStream(filePath, FileMode.Create), ZipArchiveMode.Create);
        using var writer = new StreamWriter(archive.CreateEntry(scrambler, CompressionLevel.Optimal).Open());
        writer.Write(json);
    }

    public static string Decompress(string filePath)
    {
        using var archive = ZipFile.OpenRead(filePath);
        using var reader = new StreamReader(archive.Entries.First().Open());
        return reader.ReadToEnd();
    }

    /// <summary>
    /// The tag of a compressed file, or an empty string for a file that is not one (plain JSON).
    /// </summary>
    public static string GetScrambler(string filePath)
    {
        try
        {
            using var archive = ZipFile.OpenRead(filePath);
            return archive.Entries.FirstOrDefault()?.Name ?? "";
        }
        catch (InvalidDataException)
        {
            return "";
        }
    }
}
