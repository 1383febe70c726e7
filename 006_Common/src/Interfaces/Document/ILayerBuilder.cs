/*
 * Fluent step that sets a layer name and returns the builder.
 */
namespace Common.Interfaces.Document
{
	public interface ILayerBuilder<out TBuilder>
	{
		TBuilder SetLayer(string layerName);
	}
}
