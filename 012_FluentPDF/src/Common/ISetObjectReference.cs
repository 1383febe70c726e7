/*
 * Fluent step that assigns a build reference name and returns the builder.
 */
namespace FluentPDF.Common
{
    public interface ISetObjectReference<out TBuilder>
    {
        TBuilder SetBuildReference(string referenceName);
    }
}
