namespace FluentPDF.Enum
{
    /// <summary>
    /// No explicit values are given, so the members number 0 to 3 in declaration order; reordering
    /// them changes their numeric values.
    /// </summary>
    public enum SplineCondition
    {
        /// <summary>
        /// The second derivative on the spline is 0 at the end points.
        /// </summary>
        Natural,

        /// <summary>
        /// The third derivative is zero at each point
        /// </summary>
        Quadratic,

        /// <summary>
        /// No condition, e.g., third derivatives at second point
        /// and one from the end are equal
        /// </summary>
        NotAKnot,

        /// <summary>
        /// Periodic has no description of its own.
        /// </summary>
        Periodic
    }
}
