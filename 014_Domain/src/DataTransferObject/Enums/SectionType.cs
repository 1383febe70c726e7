namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// Represents the elements of an enumeration of <see cref="SectionDto"/> values.
    /// </summary>
    public enum SectionType
    {
        /// <summary>
        /// <see cref="SectionType"/> is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Keep these numbers fixed, since stored section data may depend on them.
        /// </summary>
        Custom = 1,

        I = 2,

        U = 3,

        Rectangular = 4,

        Circle = 5
    }
}
