/*
 * Collects JavaScript text in one buffer and, once the document is complete, installs that buffer
 * as the PDF catalog's open action through iText. Callers get call snippets from the Get methods
 * and embed them in their own scripts, which they pass to OtherOpening. Their text therefore comes
 * before the helper definitions that AddCatalog appends. Every Get request has to happen before
 * AddCatalog, because the flags are read only at that point.
 */
using System.Text;
using FluentPDF.File;

namespace FluentPDF.Settings.Javascript;

/// <summary>
/// Builds the document-level JavaScript run on open. Each Get method returns a call expression and
/// sets a flag for the helper it uses. The helper functions themselves are added in AddCatalog: L
/// always, and each other helper when its flag is set.
/// </summary>
internal sealed class JavaScriptOpenActionSettings : IJavaScriptOpenActionSettings
{
    /// <summary>
    /// Holds caller text first and the helper definitions after it; its final content becomes the
    /// open action.
    /// </summary>
    private readonly StringBuilder userDefinedMethods = new();
    private readonly IPdfBuilder pdfBuilder;
    private bool layersOnPage;
    /// <summary>
    /// Each flag records that a Get method has handed out a call to its helper. AddCatalog appends
    /// that helper's definition only when the flag is true.
    /// </summary>
    private bool anyOn;
    private bool anyOff;
    private bool allOn;
    private bool allOff;
    private bool toggle;
    private bool on;
    private bool off;
    private bool excelExport;

    public JavaScriptOpenActionSettings(IPdfBuilder pdfBuilder)
    {
        this.pdfBuilder = pdfBuilder;
    }

    /// <summary>
    /// Appends the text verbatim with no separator, so the caller must pass complete statements or
    /// function definitions.
    /// </summary>
    public void OtherOpening(string javaScriptMethodOnOpen)
    {
        userDefinedMethods.Append(javaScriptMethodOnOpen);
    }

    public string GetLayersOnPage()
    {
        layersOnPage = true;

        return "L();";
    }

    /// <summary>
    /// Both arguments are inserted as JavaScript source, and the result has no semicolon so it can
    /// sit inside a condition. For example, ("[1,3]", "l") gives Any([1,3],l).
    /// </summary>
    public string GetIsAnyOn(string layerIndexArray, string variableNameForLayersOnPage)
    {
        anyOn = true;

        return "Any(" + layerIndexArray + "," + variableNameForLayersOnPage + ")";
    }

    public string GetIsAnyOff(string layerIndexArray, string variableNameForLayersOnPage)
    {
        anyOff = true;

        return "Any0(" + layerIndexArray + "," + variableNameForLayersOnPage + ")";
    }

    public string GetIsAllOn(string layerIndexArray, string variableNameForLayersOnPage)
    {
        allOn = true;

        return "All(" + layerIndexArray + "," + variableNameForLayersOnPage + ")";
    }

    public string GetIsAllOff(string layerIndexArray, string variableNameForLayersOnPage)
    {
        allOff = true;

        return "All0(" + layerIndexArray + "," + variableNameForLayersOnPage + ")";
    }

    /// <summary>
    /// Toggle, On and Off follow the same pattern: a call expression without a semicolon that sets
    /// this method's flag.
    /// </summary>
    public string GetToggle(string layerIndexArray, string variableNameForLayersOnPage)
    {
        toggle = true;

        return "Toggle(" + layerIndexArray + "," + variableNameForLayersOnPage + ")";
    }

    public string GetOn(string layerIndexArray, string variableNameForLayersOnPage)
    {
        on = true;

        return "On(" + layerIndexArray + "," + variableNameForLayersOnPage + ")";
    }

    public string GetOff(string layerIndexArray, string variableNameForLayersOnPage)
    {
        off = true;

        return "Off(" + layerIndexArray + "," + variableNameForLayersOnPage + ")";
    }

    /// <summary>
    /// When pdf document is completed this method must be called.
    /// </summary>
    internal void AddCatalog()
    {
        // L collects the optional content groups (layers) on the current page whose names begin
        // with the two characters '~. It stores each one at the array index given by the number
        // after those characters, so a layer named '~5 lands at A[5].
        userDefinedMethods.Append("function L(){")
            .Append("var a=this.getOCGs(this.pageNum);")
            .Append("var l=a.length;")
            .Append("var A=new Array(l);")
            .Append("for(var i=0;i<l;i++){")
            .Append("if(a[i].name.substring(0,2)==\"'~\"){")
            .Append("A[parseInt(a[i].name.slice(2))]=a[i];")
            .Append("}")
            .Append("}")
            .Append("return A;")
            .Append("}");

        // Over the indices in a, looked up in the layer array l: Any is true if at least one layer
        // is on, Any0 if at least one is off, All if every one is on, and All0 if every one is
        // off. With an empty index array, Any and Any0 return false while All and All0 return
        // true.
        if (anyOn)
            userDefinedMethods.Append("function Any(a,l){for(var i=0;i<a.length;i++){if(l[a[i]].state)return true;}return false;}");
        if (anyOff)
            userDefinedMethods.Append("function Any0(a,l){for(var i=0;i<a.length;i++){if(!l[a[i]].state)return true;}return false;}");
        if (allOn)
            userDefinedMethods.Append("function All(a,l){for(var i=0;i<a.length;i++){if(!l[a[i]].state)return false;}return true;}");
        if (allOff)
            userDefinedMethods.Append("function All0(a,l){for(var i=0;i<a.length;i++){if(l[a[i]].state)return false;}return true;}");
        // Toggle flips the state of each listed layer; On and Off set each listed layer's state
        // outright.
        if (toggle)
            userDefinedMethods.Append("function Toggle(a,l){for(var i=0;i<a.length;i++){l[a[i]].state=!l[a[i]].state;}}");
        if (on)
            userDefinedMethods.Append("function On(a,l){for(var i=0;i<a.length;i++){l[a[i]].state=true;}}");
        if (off)
            userDefinedMethods.Append("function Off(a,l){for(var i=0;i<a.length;i++){l[a[i]].state=false;}}");

        // The Excel helpers depend only on the settings flag, not on any Get call. e joins the
        // cells of each row of a with tabs and ends each row with a newline, so [[1,2],[3]]
        // becomes "1\t2\n3\n". It then puts that text in a temporary multiline field named
        // ExcelField, placed on the current page at q, focuses it and runs the Copy menu item. er
        // removes any earlier field first, so the name can be reused.
        if (pdfBuilder.Settings.GetAddExcel())
        {
            userDefinedMethods
                .Append("function er(){")
                .Append("this.removeField('ExcelField');")
                .Append("}");
            // The doubled backslashes in the C# literals produce the JavaScript escapes \t and \n
            // in the emitted source.
            userDefinedMethods
                .Append("function e(a,q){").Append("er();")
                .Append("var c='';")
                .Append("for (var i in a){")
                .Append("var r=a[i];")
                .Append("var s='';")
                .Append("for (var ri in r){")
                .Append("s+= r[ri];")
                .Append("if (ri!=r.length-1){")
                .Append("s+='\\t';")
                .Append("}")
                .Append("}")
                .Append("s+='\\n';")
                .Append("c += s;")
                .Append("}")
                .Append("var TEMP_FIELD_NAME = 'ExcelField';")
                .Append("var fld = this.addField(TEMP_FIELD_NAME, 'text', this.pageNum, q);")
                .Append("fld.multiline = true;")
                .Append("fld.value=c;")
                .Append("fld.textSize=6;")
                .Append("fld.setFocus(true);")
                .Append("app.execMenuItem('Copy');}");
        }

        if (0 < userDefinedMethods.Length)
            pdfBuilder.Document.GetPdfDocument().GetCatalog().SetOpenAction(
                iText.Kernel.Pdf.Action.PdfAction.CreateJavaScript(userDefinedMethods.ToString()));
    }

    /// <summary>
    /// Builds a function Q(l,a,b) and passes it through OtherOpening, so it has to run before
    /// AddCatalog for the helpers it calls to be emitted.
    /// </summary>
    private void GraphCommands()
    {
        var js = new StringBuilder();
        js.Append("function Q(l,a,b){");
        js.Append("for(var i=0;i<a.length;i++){");
        // For each entry of a, layer a[i][3] is switched on when any layer of a[i][0] is on, any
        // layer of a[i][1] is on and every layer of a[i][2] is off; otherwise it is switched off.
        js.Append("if(")
            .Append(pdfBuilder.Settings.JavaScriptCommands.GetIsAnyOn("a[i][0]", "l"))
            .Append("&&")
            .Append(pdfBuilder.Settings.JavaScriptCommands.GetIsAnyOn("a[i][1]", "l"))
            .Append("&&")
            .Append(pdfBuilder.Settings.JavaScriptCommands.GetIsAllOff("a[i][2]", "l"))
            .Append("){");
        // The single index is wrapped in brackets because On and Off loop over an array of
        // indices.
        js.Append(pdfBuilder.Settings.JavaScriptCommands.GetOn("[a[i][3]]", "l"));
        js.Append("}else{");
        js.Append(pdfBuilder.Settings.JavaScriptCommands.GetOff("[a[i][3]]", "l"));

        js.Append("}}if(");
        // After the loop, if every layer listed in b is off, the first one, b[0], is turned on.
        js.Append(GetIsAllOff("b", "l"));
        js.Append("){");
        js.Append(GetOn("[b[0]]", "l"));
        js.Append("}}");
        pdfBuilder.Settings.JavaScriptCommands.OtherOpening(js.ToString());
    }
}
