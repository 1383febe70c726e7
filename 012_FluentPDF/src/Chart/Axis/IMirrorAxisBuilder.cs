using FluentPDF.Common;


namespace FluentPDF.Chart.Axis
{
    /// <summary>
    /// Mirror returns the axis builder, so the chain keeps going with axis settings.
    /// </summary>
    public interface IMirrorAxisBuilder
    {
        /// <summary>
        /// Set the axis mirrored
        /// </summary>
        /// <param name="mirror">Mirrored = true, not = false</param>
        /// <returns>Settings for the axis</returns>
        IAxisBuilder Mirror(bool mirror);
    }
}
