/*
 * Builder step that takes a line load value as a double and returns the next step.
 */
namespace Common.Builders.Forces
{
    public interface ILineLoadValueBuilder<out TBuilder>
    {
        TBuilder SetLineLoadValue(double value);
    }
}
