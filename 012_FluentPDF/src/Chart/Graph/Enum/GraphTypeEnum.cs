namespace FluentPDF.Chart.Graph.Enum
{
    /// <summary>
    /// Enum for the possible graph types
    /// </summary>
    public enum GraphTypeEnum
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no graph type.
        /// </summary>
        PointGraph = 1,
        FunctionGraph = 2,
        MaxMinGraph = 3
    }
}
