using Fluent.StruXML.Common;

namespace Fluent.StruXML.StructureGrid.Axis
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IAxis :
        IGuidBuilder<IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>>,
        IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>,
        IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>,
        IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>,
        IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>,
        IEndPointBuilder<IAxisBuilder>,
        IAxisBuilder
    {
    }
}
