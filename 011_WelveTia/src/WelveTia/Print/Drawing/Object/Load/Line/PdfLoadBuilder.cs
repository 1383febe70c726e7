/*
 * Fluent builder that stores a layer name and a tag layer name, and returns the parent builder
 * from each setter so calls can chain. SetParent must run first; until then the setters return
 * default(TBuilder).
 */
using Common.Builders.Common;
using Common.Interfaces.Document;
using WelveTia.Print.Drawing.Builder.Layer;

namespace WelveTia.Print.Drawing.Object.Load.Line
{
    public class PdfLoadBuilder<TBuilder> : ILayerBuilder<TBuilder>, ITagLayerBuilder<TBuilder>, ISetParentBuilder<TBuilder>
    {
        private TBuilder parentBuilder;
        protected string LayerName;
        protected string TagLayerName;

        public TBuilder SetLayer(string layerName)
        {
            LayerName = layerName;
            return parentBuilder;

        }

        public TBuilder SetTagLayer(string tagLayerName)
        {
            TagLayerName = tagLayerName;
            return parentBuilder;
        }

        public TBuilder SetParent(TBuilder parent)
        {
            parentBuilder = parent;
            return parentBuilder;
        }
    }
}
