namespace FluentPDF.Chart.Canvas
{
    /// <summary>
    /// Enum for set the alignment of the chart
    /// ChartCanvas = The alignment is for the total chart
    /// GraphArea = The alignment is only for the graphs inside the area
    /// </summary>
    public enum ChartAlignment
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no member.
        /// </summary>
        ChartCanvas = 1,
        GraphArea = 2
    }
}
