using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;

namespace Fluent.StruXML.Loads.LineLoad
{
    /// <summary>
    /// The last step of a line load: optional structure and comment, then Build returns to the document.
    /// </summary>
    public interface ILineLoadBuilder :
        IAssignedToStructure<ILineLoadBuilder>,
        ICommentBuilder<ILineLoadBuilder>,
        IBuilder<IFluentStruXML>
    {
    }
}
