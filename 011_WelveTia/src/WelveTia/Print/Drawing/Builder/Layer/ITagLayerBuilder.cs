/*
 * Fluent step that names the tag layer and returns the next builder.
 */
namespace WelveTia.Print.Drawing.Builder.Layer
{
  public interface ITagLayerBuilder<out TBuilder>
  {
    TBuilder SetTagLayer(string tagLayerName);
  }
}
