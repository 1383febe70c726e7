namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// The number rises as the paper gets larger: A4 is 1, A0 is 5.
    /// </summary>
    public enum PaperSize
    {
        /// <summary>
        /// <see cref="https://en.wikipedia.org/wiki/A-series_paper_sizes"/>
        /// </summary>
        A4 = 1,

        /// <summary>
        /// <see cref="https://en.wikipedia.org/wiki/A-series_paper_sizes"/>
        /// </summary>
        A3 = 2,

        /// <summary>
        /// <see cref="https://en.wikipedia.org/wiki/A-series_paper_sizes"/>
        /// </summary>
        A2 = 3,

        /// <summary>
        /// <see cref="https://en.wikipedia.org/wiki/A-series_paper_sizes"/>
        /// </summary>
        A1 = 4,

        /// <summary>
        /// <see cref="https://en.wikipedia.org/wiki/A-series_paper_sizes"/>
        /// </summary>
        A0 = 5
    }
}
