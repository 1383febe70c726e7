/*
 * Line-load step that takes the value at the start location.
 */
namespace Fluent.StruXML.Loads.LineLoad
{
    public interface IStartValue<out TBuilder>
    {
        TBuilder StartValue(double value);
    }
}
