namespace WelveTia.Print.Drawing.Layers
{
    /// <summary>
    /// A legend panel of layer toggle buttons drawn beside a drawing; Build draws it on the
    /// current canvas.
    /// </summary>
    public interface ICanvasToggleButtonBuilder
    {
        ICanvasToggleButtonBuilder Build();
    }
}
