/*
 * Interface for a fluent builder that adds a multi-leader, optionally under a group name.
 */
namespace FluentPDF.Common.Add
{
    public interface IAddMultiLeader<out TBuilder>
    {
        TBuilder AddMultiLeader();
        TBuilder AddMultiLeader(string groupName);
    }
}
