using Fluent.StruXML.Common;
using Fluent.StruXML.Loads.Common;

namespace Fluent.StruXML.Loads.SurfaceLoad
{
    /// <summary>
    /// The last step of a surface load: optional structure and comment, then Build returns to the document.
    /// </summary>
    public interface ISurfaceLoadBuilder :
        IAssignedToStructure<ISurfaceLoadBuilder>,
        ICommentBuilder<ISurfaceLoadBuilder>,
        IBuilder<IFluentStruXML>
    {
    }
}
