/*
 * Holds one layer test or layer switch for the JavaScript builder. One of the seven setters stores
 * the layer names and picks the matching formatter from the open-action settings. GetCommand then
 * formats the names' index array together with the page layer variable name. A later setter call
 * replaces the earlier choice.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Layer;
using FluentPDF.Settings.Javascript;

namespace FluentPDF.Action.Javascript.Commands
{
    internal sealed class JavaScriptLayerCommands : IJavaScriptCommand
    {
        private readonly IJavaScriptOpenActionSettings javaScriptCommands;
        private readonly string variableNameForLayersOnPage;
        private readonly LayerService layerService;
        /// <summary>
        /// Set only by the setters; GetCommand needs one of them called first.
        /// </summary>
        private Func<string, string, string> method;
        /// <summary>
        /// Kept as given and enumerated only in GetCommand, so indices come from the layer service
        /// at that time.
        /// </summary>
        private IEnumerable<string> layerNames = new List<string>();

        public JavaScriptLayerCommands(LayerService layerService, IJavaScriptOpenActionSettings javaScriptCommands, string variableNameForLayersOnPage)
        {
            this.layerService = layerService;
            this.javaScriptCommands = javaScriptCommands;
            this.variableNameForLayersOnPage = variableNameForLayersOnPage;
        }

        public void IsAnyOn(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAnyOn;
        }

        public void IsAnyOff(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAnyOff;
        }

        public void IsAllOn(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAllOn;
        }

        public void IsAllOff(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetIsAllOff;
        }

        public void Toggle(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetToggle;
        }

        public void On(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetOn;
        }

        public void Off(IEnumerable<string> inputLayerNames)
        {
            layerNames = inputLayerNames;
            method = javaScriptCommands.GetOff;
        }

        /// <summary>
        /// Passes the index array, such as [2,5], and the variable name to the chosen formatter.
        /// </summary>
        public string GetCommand()
        {
            return method(new JavaScriptLayerArrayCommand(layerService, layerNames).GetLayerIndexArray(), variableNameForLayersOnPage);
        }
    }
}
