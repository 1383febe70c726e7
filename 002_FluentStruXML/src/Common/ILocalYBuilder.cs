/*
 * Fluent step that takes the local y axis as three components and then continues.
 */
namespace Fluent.StruXML.Common
{
    public interface ILocalYBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetLocalY(double x, double y, double z);
    }
}
