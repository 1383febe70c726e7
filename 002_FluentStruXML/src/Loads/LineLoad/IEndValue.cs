/*
 * Line-load step that takes the value at the end location.
 */
namespace Fluent.StruXML.Loads.LineLoad
{
    public interface IEndValue<out TBuilder>
    {
        TBuilder EndValue(double value);
    }
}
