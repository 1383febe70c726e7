/*
 * Point-load step that takes the single value and then returns the next builder.
 */
namespace Fluent.StruXML.Loads.PointLoad
{
    public interface IValueBuilder<out TBuilder>
    {
        TBuilder SetValue(double value);
    }
}
