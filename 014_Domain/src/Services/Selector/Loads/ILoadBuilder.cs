/*
 * Groups the load setter and getter builders; only Set also has a property setter.
 */
using Common.InversionOfControl.FluentAPI;

namespace Domain.Services.Selector.Loads
{
    public interface ILoadBuilder : IFluentInterface
    {
        ISetLoadBuilder Set { get; set; }
        IGetLoadBuilder Get { get;  }
    }
}
