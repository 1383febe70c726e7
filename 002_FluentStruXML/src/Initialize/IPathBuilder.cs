/*
 * First setup step: takes the full path string, then asks for the source software.
 */
namespace Fluent.StruXML.Initialize
{
    public interface IPathBuilder
    {
        ISourceSoftWareBuilder SetFullPath(string fullPath);
    }
}
