using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;

namespace Fluent.StruXML.Loads.PointLoad
{
    /// <summary>
    /// The last step of a point load: optional structure and comment, then Build returns to the document.
    /// </summary>
    public interface IPointLoadBuilder :
        IAssignedToStructure<IPointLoadBuilder>,
        ICommentBuilder<IPointLoadBuilder>,
        IBuilder<IFluentStruXML>
    {
    }
}
