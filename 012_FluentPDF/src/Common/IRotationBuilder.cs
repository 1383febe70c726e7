/*
 * Fluent step that takes a rotation value and returns the builder.
 */
namespace FluentPDF.Common
{
    public interface IRotationBuilder<out TBuilder>: IFluentInterface
    {
        TBuilder Rotate(double rotation);
    }
}
