namespace FluentPDF.Canvas
{
    /// <summary>
    /// The canvas a group or an overlap group returns to once it is built.
    /// </summary>
    public interface ICanvasBuilder : ICanvasBuilderFacade
    {
    }
}
