/*
 * Chooses whether a fictitious element is set up as a bar or as a truss. Both choices wrap the
 * same Virtual_bar_type and root builder.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;


namespace Fluent.StruXML.Bars.FictitiousBar
{
    public interface IFictitiousBarTypeBuilder
    {
        IStartLocationBuilder<IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousBarBuilder>>>> Bar();

        IStartLocationBuilder<IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousTrussBuilder>>>> Truss();
    }

    public class FictitiousBarTypeBuilder : IFictitiousBarTypeBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Virtual_bar_type bar;

        public FictitiousBarTypeBuilder(IFluentStruXML fluentStruXML, Virtual_bar_type bar)
        {
            this.fluentStruXML = fluentStruXML;
            this.bar = bar;
        }

        public IStartLocationBuilder<IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousBarBuilder>>>> Bar()
        {
            // Each builder's constructor resets the bar's edge. Calling both Bar and Truss on one
            // instance makes both write into the same object, and the later call clears the points
            // of the earlier one.
            return new FictitiousBarBuilder(fluentStruXML, bar);
        }

        public IStartLocationBuilder<IEndLocationBuilder<INormalBuilder<ILocalYBuilder<IFictitiousTrussBuilder>>>> Truss()
        {
            return new FictitiousTrussBuilder(fluentStruXML, bar);
        }
    }
}
