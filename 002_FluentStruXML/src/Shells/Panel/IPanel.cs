
namespace Fluent.StruXML.Shells.Panel
{
    /// <summary>
    /// The panel builder as ShellBuilder.Panel hands it out; PanelBuilder lists the later steps itself.
    /// </summary>
    public interface IPanel :
        IPanelTypeBuilder
    {
    }
}
