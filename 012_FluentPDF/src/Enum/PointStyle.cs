namespace FluentPDF.Enum
{
    public enum PointStyle
    {
        Circle = 1,
        Diamond = 2,
        Plus = 3,
        Square = 4,
        Star = 5,
        Triangle = 6,
        /// <summary>
        /// Existing notes say each of these pairs of glyphs does not overlap.
        /// </summary>
        TriangleDown = 7, /* No overlap between Triangle and Inverted Triangle*/
        Cross = 8, /*No overlap Square and Cross*/
    }
}
