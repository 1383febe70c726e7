/*
 * Fluent step that takes the local x axis as three components and then continues.
 */
namespace Fluent.StruXML.Common
{
    public interface ILocalXBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetLocalX(double x, double y, double z);
    }
}
