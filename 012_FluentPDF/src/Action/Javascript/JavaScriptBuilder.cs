/*
 * Collects an ordered list of script commands for an action and joins them into one JavaScript
 * string. Text appends store fixed text, while layer methods store commands that resolve layer
 * names to indices only when GetJavaScriptCommandString runs. Layer commands refer to a variable
 * l, so adding one sets addLayers, and the string is then prefixed with var l= and the page-layers
 * expression from the settings. Build returns the parent builder, and Cast moves the commands to a
 * builder of another type.
 */
using FluentPDF.Action.Excel;
using FluentPDF.Action.Javascript.Commands;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Settings.Javascript;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace FluentPDF.Action.Javascript
{
    internal sealed class JavaScriptBuilder<TBuilder> : IJavaScriptBuilder<TBuilder>
    {
        /// <summary>
        /// Set by any layer command; decides whether the var l= prefix is written.
        /// </summary>
        private bool addLayers = false;
        private readonly LayerService layerService;
        private readonly TBuilder builder;
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Null when pdfBuilder has no settings; the layer methods and the prefix read it.
        /// </summary>
        private readonly IJavaScriptOpenActionSettings javaScriptCommands;
        /// <summary>
        /// Kept in call order, and CreateCommands joins them in that same order.
        /// </summary>
        private readonly IList<IJavaScriptCommand> commands = new List<IJavaScriptCommand>();

        public JavaScriptBuilder(TBuilder builder, LayerService layerService, IPdfBuilder pdfBuilder)
        {
            this.builder = builder;
            this.layerService = layerService;
            this.pdfBuilder = pdfBuilder;
            javaScriptCommands = pdfBuilder.Settings?.JavaScriptCommands;
        }

        public JavaScriptBuilder<T> Cast<T>(T newBuilder)
        {
            JavaScriptBuilder<T> javaScriptBuilder = new JavaScriptBuilder<T>(newBuilder, layerService, pdfBuilder);
            foreach (IJavaScriptCommand javaScriptCommand in commands)
            {
                javaScriptBuilder.commands.Add(javaScriptCommand);
                javaScriptBuilder.addLayers = addLayers;
            }
            return javaScriptBuilder;
        }

        /// <summary>
        /// Commands are turned into text here, so layer indices reflect the layer service at this
        /// call, not at the moment the command was added.
        /// </summary>
        internal string GetJavaScriptCommandString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            string commandString = CreateCommands();
            if (addLayers)
            {
                stringBuilder.Append("var l=" + javaScriptCommands.GetLayersOnPage());
            }

            return stringBuilder.Append(commandString).ToString();
        }

        /*
        * Go back to the builder.
        */
        public TBuilder Build()
        {
            return builder;
        }

        /*
         * Add the layers on page to the JavaScript string
         */
        public IJavaScriptBuilder<TBuilder> AddPageLayers()
        {
            javaScriptCommands.GetLayersOnPage();
            addLayers = true;
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Append(string text)
        {
            commands.Add(new JavaScriptTextCommand(text));
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Append(double value)
        {
            // Invariant culture keeps the decimal point a dot, giving 1.5 rather than 1,5 in
            // locales that use a comma.
            return Append(value.ToString(CultureInfo.InvariantCulture));
        }

        public IJavaScriptBuilder<TBuilder> Append(StringBuilder inputStringBuilder)
        {
            return Append(inputStringBuilder.ToString());
        }

        public IJavaScriptBuilder<TBuilder> AppendLine()
        {
            return Append(Environment.NewLine);
        }

        public IJavaScriptBuilder<TBuilder> AppendLine(string text)
        {
            // The line break comes before the text, not after it.
            Append(Environment.NewLine);
            return Append(text);
        }

        public IJavaScriptBuilder<TBuilder> AppendLine(double value)
        {
            Append(Environment.NewLine);
            return Append(value);
        }

        public IJavaScriptBuilder<TBuilder> AppendLine(StringBuilder text)
        {
            Append(Environment.NewLine);
            return Append(text);
        }

        public IJavaScriptBuilder<TBuilder> IsAnyOn(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAnyOn(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> IsAnyOff(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAnyOff(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> IsAllOn(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAllOn(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> IsAllOff(IEnumerable<string> layerNames)
        {
            AddLayerCommand().IsAllOff(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Toggle(string layerName)
        {
            AddLayerCommand().Toggle(new List<string> { layerName });
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Toggle(IEnumerable<string> layerNames)
        {
            AddLayerCommand().Toggle(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> On(string layerName)
        {
            AddLayerCommand().On(new List<string> { layerName });
            return this;
        }

        public IJavaScriptBuilder<TBuilder> On(IEnumerable<string> layerNames)
        {
            AddLayerCommand().On(layerNames);
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Off(string layerName)
        {
            AddLayerCommand().Off(new List<string> { layerName });
            return this;
        }

        public IJavaScriptBuilder<TBuilder> Off(IEnumerable<string> layerNames)
        {
            AddLayerCommand().Off(layerNames);
            return this;
        }

        /// <summary>
        /// Adds the index array of the names, such as [2,5], and sets addLayers.
        /// </summary>
        public IJavaScriptBuilder<TBuilder> AppendArray(IEnumerable<string> layerNames)
        {
            JavaScriptLayerArrayCommand layerArrayCommand = new JavaScriptLayerArrayCommand(layerService, layerNames);
            commands.Add(layerArrayCommand);
            addLayers = true;
            return this;
        }

        /// <summary>
        /// Adds the index of one layer, or -1 when the name is unknown.
        /// </summary>
        public IJavaScriptBuilder<TBuilder> AppendLayerIndexOnThisPage(string layerName)
        {
            JavaScriptLayerIndexCommand layerIndexCommand = new JavaScriptLayerIndexCommand(layerService, layerName);
            commands.Add(layerIndexCommand);
            addLayers = true;
            return this;
        }

        public IJavaScriptBuilder<TBuilder> ClearExcel()
        {
            // Appends a call to er with no arguments.
            return Append("er();");
        }

        private string CreateCommands()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (IJavaScriptCommand javaScriptCommand in commands)
            {
                stringBuilder.Append(javaScriptCommand.GetCommand());
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Each layer method gets its own command bound to variable l, added to the list before the
        /// caller configures it. That order is enough because GetCommand runs later.
        /// </summary>
        private JavaScriptLayerCommands AddLayerCommand()
        {
            addLayers = true;
            JavaScriptLayerCommands layerCommands = new JavaScriptLayerCommands(layerService, javaScriptCommands, "l");
            commands.Add(layerCommands);
            return layerCommands;
        }
    }
}
