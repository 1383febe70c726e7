/*
 * Turns objects into JSON with Newtonsoft.Json and back, either as indented text files or, through
 * FileCompressor, as a zip with one entry. Reads of a missing file give null instead of throwing.
 */
namespace Common.FileManagement;

using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Plain files are indented JSON; compressed files are written by FileCompressor. A file that does
/// not exist reads as null, so callers fall back to their defaults.
/// </summary>
public sealed class FileManager : IFileManager
{
    /// <summary>
    /// A JSON round trip gives a separate copy; only members the serializer writes and reads
    /// survive, and a null source comes back as default without serializing.
    /// </summary>
    public T Clone<T>(T source) =>
        source == null ? default : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));

    public string SerializeJson(object objectToSerialize) =>
        JsonConvert.SerializeObject(objectToSerialize, Formatting.Indented);

    public T DeserializeJson<T>(string filePath) where T : class =>
        System.IO.File.Exists(filePath) ? JsonConvert.DeserializeObject<T>(System.IO.File.ReadAllText(filePath)) : null;

    public void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false) where T : class
    {
        // With append true the new JSON is written after whatever the file already holds.
        using var writer = new StreamWriter(filePath, append);
        writer.Write(SerializeJson(objectToWrite));
    }

    public void CompressFile<T>(string filePath, T objectToWrite, string scrambler) where T : class =>
        FileCompressor.Compress(filePath, JsonConvert.SerializeObject(objectToWrite), scrambler);

    public void WriteByteArrayToFile(byte[] data, string filePath) => System.IO.File.WriteAllBytes(filePath, data);

    public T ReadFromJsonFile<T>(string filePath, T objectType) where T : class => DeserializeJson<T>(filePath);

    /// <summary>
    /// An existing plain JSON file makes ZipFile.OpenRead throw InvalidDataException here;
    /// GetScrambler's empty result marks such files.
    /// </summary>
    public T ReadCompressedFile<T>(string filePath, T objectType) where T : class =>
        System.IO.File.Exists(filePath) ? JsonConvert.DeserializeObject<T>(FileCompressor.Decompress(filePath)) : null;
}
