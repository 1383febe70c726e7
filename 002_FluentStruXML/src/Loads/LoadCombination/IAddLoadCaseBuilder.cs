using Fluent.StruXML.Common;

namespace Fluent.StruXML.Loads.LoadCombination
{
    /// <summary>
    /// After a load case and its factor: add another load case, or Build returns to the document.
    /// </summary>
    public interface IAddLoadCaseBuilder :
        IAddLoadCaseGamma,
        IBuilder<IFluentStruXML>
    {
    }
}
