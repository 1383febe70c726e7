/*
 * Combines the data builders for location, loads, reference and reactions with element-type
 * branching and clearing into one building selector. CreateNewInstance returns an
 * IBuildingSelector. The load and location setters declared with it also return IBuildingSelector,
 * so a chain comes back to this root.
 */
using Common.Interfaces.Common;
using Common.InversionOfControl.FluentAPI;
using DataStructureDimension.Enums;
using Domain.Services.Material.Concrete;
using Domain.Services.Selector.Elements;
using Domain.Services.Selector.Loads;
using Domain.Services.Selector.Location;
using Domain.Services.Selector.Reactions;
using Domain.Services.Selector.Reference;

namespace Domain.Services.Selector
{
    public interface IBuildingSelector : 
        IDataSelector,
        IElementTypeBuilder,
        IClear<IBuildingSelector>
    {
        IBuildingSelector CreateNewInstance();
    }

    public interface IDataSelector
    {
        ILocationBuilder Location { get; }
        ILoadBuilder Loads { get; }
        IGetReferenceBuilder Reference { get; }
        IGetReactionsBuilder GetReactions { get; }

    }
}
