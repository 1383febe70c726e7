/*
 * A file helper contract covering JSON serialization to strings and files, writing and reading
 * compressed files with a scrambler string, raw byte writes and generic cloning. The read methods
 * take an objectType argument of the result type T.
 */
namespace Common.FileManagement;

public interface IFileManager
{
    T Clone<T>(T source);
    string SerializeJson(object objectToSerialize);
    T DeserializeJson<T>(string filePath) where T : class;
    void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false) where T : class;
    void CompressFile<T>(string filePath, T objectToWrite, string scrambler) where T : class;
    void WriteByteArrayToFile(byte[] data, string filePath);
    T ReadFromJsonFile<T>(string filePath, T objectType) where T : class;
    T ReadCompressedFile<T>(string filePath, T objectType) where T : class;
}
