/*
 * Panel step that opens the top, center or bottom alignment, followed by direction.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelAlignmentBuilder : IFluentInterface
    {
        IAlignmentBuilder<IPanelDirectionBuilder> SetAlignment();
    }
}
