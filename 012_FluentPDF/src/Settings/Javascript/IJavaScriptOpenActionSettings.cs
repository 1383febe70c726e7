/*
 * Holds JavaScript for the document's opening action and returns script strings used for layer
 * visibility.
 */
namespace FluentPDF.Settings.Javascript
{
    public interface IJavaScriptOpenActionSettings
    {
        void OtherOpening(string javaScriptMethodOnOpen);

        /// <summary>
        /// For internal used only
        /// </summary>
        /// <returns></returns>
        string GetLayersOnPage();
        /// <summary>
        /// Each of these takes a string holding a layer-index array and the name of the variable
        /// that holds the page's layers, and returns a script string.
        /// </summary>
        string GetIsAnyOn(string layerIndexArray, string variableNameForLayersOnPage);
        string GetIsAnyOff(string layerIndexArray, string variableNameForLayersOnPage);
        string GetIsAllOn(string layerIndexArray, string variableNameForLayersOnPage);
        string GetIsAllOff(string layerIndexArray, string variableNameForLayersOnPage);
        string GetToggle(string layerIndexArray, string variableNameForLayersOnPage);
        string GetOn(string layerIndexArray, string variableNameForLayersOnPage);
        string GetOff(string layerIndexArray, string variableNameForLayersOnPage);
    }
}
