namespace FluentPDF.Enum
{
    /// <summary>
    /// PDF reference: the logical expression to determine the visibility of an Optional Content Group
    /// </summary>
    public enum OCGVisibilityPolicy
    {
        /// <summary>
        /// None is 0 and the real policies start at 1, so default(OCGVisibilityPolicy) is None.
        /// </summary>
        None = 0,
        AllOn = 1,
        AnyOn = 2,
        AnyOff = 3,
        AllOff = 4
    }
}
