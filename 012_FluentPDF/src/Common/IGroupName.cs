/*
 * Assigns a group name string and returns the chained builder.
 */
namespace FluentPDF.Common
{
    public interface IGroupName<out TBuilder> : IFluentInterface
    {
        TBuilder SetGroupName(string groupName);
    }
}
