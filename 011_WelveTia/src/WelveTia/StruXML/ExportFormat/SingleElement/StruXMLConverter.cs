/*
 * SetPath stores the given path as the last file path on the injected file-locations object. It
 * then returns the injected result selection, so callers continue the chain from there.
 */
using Domain.File.IO;
using Domain.Services.StruXML;

namespace WelveTia.StruXML.ExportFormat.SingleElement;

public class StruXMLConverter : IStruXMLConverter
{
    private readonly IFileLocations fileLocations;
    private readonly IStruXMLResultSelection struXMLResultSelection;

    public StruXMLConverter(IFileLocations fileLocations, IStruXMLResultSelection struXMLResultSelection)
    {
        this.fileLocations = fileLocations;
        this.struXMLResultSelection = struXMLResultSelection;
    }

    public IStruXMLResultSelection SetPath(string path)
    {
        this.fileLocations.LastFilePath = path;
        return this.struXMLResultSelection;
    }
}
