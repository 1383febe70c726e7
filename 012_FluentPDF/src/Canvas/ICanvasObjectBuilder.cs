namespace FluentPDF.Canvas
{
    /// <summary>
    /// A builder that is itself the canvas object it builds, so the canvas can order, scale and
    /// draw it.
    /// </summary>
    internal interface ICanvasObjectBuilder<out TBuilder> : ICanvasObject
    {
    }
}
