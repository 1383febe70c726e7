using Fluent.StruXML.Common;

namespace Fluent.StruXML.StructureGrid.Storeys
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface IStorey :
        IGuidBuilder<INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>>>>,
        INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>>>,
        IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>>,
        IDimensionYBuilder<IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>>,
        IOrigoBuilder<IDirectionBuilder<IStoreyBuilder>>,
        IDirectionBuilder<IStoreyBuilder>,
        IStoreyBuilder
    {
    }
}
