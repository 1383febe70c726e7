namespace Domain.Services.StruXML
{
    /// <summary>
    /// Start of the results export: sets the file to write, then the result selection chooses
    /// what goes in it.
    /// </summary>
    public interface IStruXMLConverter
    {
        IStruXMLResultSelection SetPath(string path);
    }
}
