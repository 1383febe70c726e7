/*
 * Truss step of the fluent API: physical alignment and plastic limits for compression and tension.
 * Through IBuilder<IFluentStruXML> it returns to the root builder.
 */
using Fluent.StruXML.Bars.Truss.PlasticLimit;
using Fluent.StruXML.Common;
using Fluent.StruXML.Bars.FictitiousBar;

namespace Fluent.StruXML.Bars.Truss
{
    public interface ITrussBuilder : IBuilder<IFluentStruXML>, IFluentInterface
    {
        IPhysicalAlignment<ITrussBuilder> PhysicalAlignment();

        IStartTrussPlasticLimitBuilder CompressionPlasticLimit();

        IStartTrussPlasticLimitBuilder TensionPlasticLimit();

    }
}
