namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// Represents the elements of an enumeration of <see cref="SteelDto.SteelType"/> values.
    /// </summary>
    public enum SteelType
    {
        /// <summary>
        /// Unknown is 0, so an unset steel type counts as unknown.
        /// </summary>
        Unknown = 0,

        Rolled = 1,

        ColdWorked = 2,

        Welded = 3
    }
}
