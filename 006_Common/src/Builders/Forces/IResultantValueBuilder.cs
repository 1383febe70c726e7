/*
 * Builder step that takes a resultant value as a double and returns the next step.
 */
namespace Common.Builders.Forces
{
    public interface IResultantValueBuilder<out TBuilder>
    {
        TBuilder SetResultantValue(double value);
    }
}
