using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.FictitiousShell;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Panel;
using Fluent.StruXML.Shells.Walls;

namespace Fluent.StruXML.Shells
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IShell :
        INameBuilder<IGuidBuilder<IShellBuilder>>,
        IGuidBuilder<IShellBuilder>,
        IShellBuilder
    {
    }
}
