/*
 * Entry point for creating bars. FictitiousBar opens its own type chain. Truss requires start,
 * end, local y, material Guid and section Guid before ITrussBuilder.
 */
using Fluent.StruXML.Bars.FictitiousBar;
using Fluent.StruXML.Bars.Truss;
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Walls;

namespace Fluent.StruXML.Shells
{
    public interface IBarBuilderFacade : IFluentInterface
    {
        IFictitiousBarTypeBuilder FictitiousBar();
        
        IStartLocationBuilder<
            IEndLocationBuilder<
                ILocalYBuilder<IMaterialGuidBuilder<Bars.ISectionGuidBuilder<ITrussBuilder>>>>> Truss();
    }
}
