/*
 * Turns a list of layer names into a JavaScript array literal of their layer indices, resolving
 * each name through JavaScriptLayerIndexCommand.
 */
using FluentPDF.Layer;
using System.Collections.Generic;
using System.Linq;

namespace FluentPDF.Action.Javascript.Commands
{
    internal sealed class JavaScriptLayerArrayCommand : IJavaScriptCommand
    {
        private readonly LayerService layerService;
        private readonly IEnumerable<string> layerNames;

        public JavaScriptLayerArrayCommand(LayerService layerService, IEnumerable<string> layerNames)
        {
            this.layerService = layerService;
            this.layerNames = layerNames;
        }

        public string GetCommand()
        {
            return GetLayerIndexArray();
        }

        public bool LayerPageArrayUsed()
        {
            return false;
        }

        /// <summary>
        /// Names with no layer resolve to -1 and are dropped. Names A, B, C with indices 2, missing
        /// and 5 give [2,5], and no match gives []. The lookup runs again on every call.
        /// </summary>
        public string GetLayerIndexArray()
        {
            List<int> layerIndices = layerNames.Select(layerName => new JavaScriptLayerIndexCommand(layerService, layerName).GetLayerIndex()).Where(index => -1 < index).ToList();
            return "[" + string.Join(",", layerIndices) + "]";
        }
    }
}
