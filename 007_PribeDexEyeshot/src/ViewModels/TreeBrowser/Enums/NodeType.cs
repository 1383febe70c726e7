namespace PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums
{
    public enum NodeType
    {
        /// <summary> Type has not been specified </summary>
        Invalid,

        /// <summary>
        /// Storeys and GridLines are the group nodes holding the single Storey and GridLine nodes.
        /// </summary>
        Project,

        Storey,

        Storeys,

        GridLine,

        GridLines,

        /// <summary> Corresponds to a model Element Type (e.g. Shell, Beam) </summary>
        ElementType,

        /// <summary> Corresponds to a specific element in the model (element Id) </summary>
        ElementId,

        /// <summary>
        /// ElementList sits alongside ElementType and ElementId as a separate node kind.
        /// </summary>
        ElementList
    }
}
