/*
 * Fluent step that flags whether the item is a support.
 */
namespace Common.Interfaces.Structure
{
    using global::Common.InversionOfControl.FluentAPI;

    public interface ISupportBuilder<out TReturn> : IFluentInterface
    {
        TReturn IsSupport(bool isSupport);
    }
}
