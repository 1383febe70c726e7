/*
 * Resolves one layer reference name to its JavaScript layer index through the layer service.
 */
using FluentPDF.Layer;
using FluentPDF.Layer.JavaScript;

namespace FluentPDF.Action.Javascript.Commands
{
    internal sealed class JavaScriptLayerIndexCommand : IJavaScriptCommand
    {
        private readonly LayerService layerService;
        private readonly string layerName;

        public JavaScriptLayerIndexCommand(LayerService layerService, string layerName)
        {
            this.layerService = layerService;
            this.layerName = layerName;
        }

        public string GetCommand()
        {
            return GetLayerIndex().ToString();
        }

        /// <summary>
        /// Returns -1 when no layer has the name, and GetCommand then writes -1 as text.
        /// </summary>
        public int GetLayerIndex()
        {
            JavaScriptLayer layer = layerService.GetJavaScriptLayerWithReferenceName(layerName);
            return layer?.GetLayerIndex() ?? -1;
        }
    }
}
