/*
 * Builds the script for an action. Append and AppendLine add raw text, numbers or StringBuilder
 * contents, while the layer methods take layer names instead of script text. Every call returns
 * the same builder until the inherited build step returns TBuilder. ExcelTableExport appends a raw
 * call this way.
 */
using System.Collections.Generic;
using System.Text;
using FluentPDF.Common;

namespace FluentPDF.Action.Javascript
{
    public interface IJavaScriptBuilder<out TBuilder> : IBuilder<TBuilder>, IFluentInterface
    {
        IJavaScriptBuilder<TBuilder> AddPageLayers();

        IJavaScriptBuilder<TBuilder> Append(string text);

        IJavaScriptBuilder<TBuilder> Append(double value);

        IJavaScriptBuilder<TBuilder> Append(StringBuilder stringBuilder);

        IJavaScriptBuilder<TBuilder> AppendLine();

        IJavaScriptBuilder<TBuilder> AppendLine(string text);

        IJavaScriptBuilder<TBuilder> AppendLine(double value);

        IJavaScriptBuilder<TBuilder> AppendLine(StringBuilder text);

        /// <summary>
        /// Each of these four tests takes several layer names. The On, Off and Toggle methods that
        /// follow accept either one name or several.
        /// </summary>
        IJavaScriptBuilder<TBuilder> IsAnyOn(IEnumerable<string> layerNames);
        IJavaScriptBuilder<TBuilder> IsAnyOff(IEnumerable<string> layerNames);
        IJavaScriptBuilder<TBuilder> IsAllOn(IEnumerable<string> layerNames);
        IJavaScriptBuilder<TBuilder> IsAllOff(IEnumerable<string> layerNames);
        IJavaScriptBuilder<TBuilder> Toggle(string layerName);
        IJavaScriptBuilder<TBuilder> Toggle(IEnumerable<string> layerNames);
        IJavaScriptBuilder<TBuilder> On(string layerName);
        IJavaScriptBuilder<TBuilder> On(IEnumerable<string> layerNames);
        IJavaScriptBuilder<TBuilder> Off(string layerName);
        IJavaScriptBuilder<TBuilder> Off(IEnumerable<string> layerNames);

        /// <summary>
        /// These two methods, like ClearExcel, take layer names or nothing at all, and no script
        /// text.
        /// </summary>
        IJavaScriptBuilder<TBuilder> AppendArray(IEnumerable<string> layerNames);
        IJavaScriptBuilder<TBuilder> AppendLayerIndexOnThisPage(string layerName);

        IJavaScriptBuilder<TBuilder> ClearExcel();
    }
}
