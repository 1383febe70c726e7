namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// Unknown is 0, so an unset value falls on it; the numbers rise as the duration gets shorter.
    /// </summary>
    public enum DurationClass
    {
        Unknown = 0,

        /// <summary>
        /// >10 year
        /// </summary>
        Permanent = 1,

        /// <summary>
        /// 6 months - 10 year
        /// </summary>
        LongTerm = 2,

        /// <summary>
        /// 1 week - 6 months
        /// </summary>
        MediumTerm = 3,

        /// <summary>
        /// &lt;1 week
        /// </summary>
        ShortTerm = 4,

        /// <summary>
        /// momentarily
        /// </summary>
        Instantaneous = 5
    }
}
