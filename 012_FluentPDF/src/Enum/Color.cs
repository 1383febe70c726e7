namespace FluentPDF.Enum
{
    /// <summary>
    /// Values start at 1, so default(Color), which is 0, is not a named member, not even None.
    /// </summary>
    public enum Color
    {
        None = 1,
        Black = 2,
        White = 3,
        /// <summary>
        /// PribeDex is a basic color that uses. This is a global color to ensure that PribeDex have a uniform color.
        /// </summary>
        PribeDex = 4,
        /// <summary>
        /// Background color for tool tip.
        /// </summary>
        ToolTipBackground = 5,
        Red = 6,
        Green = 7,
        Blue = 8,
        Cyan = 9,
        Magenta = 10,
        Yellow = 11,
        Gray = 12,
        DarkGray = 13,
        LightGray = 14,
        Brown = 15,
        Lime = 16,
        Olive = 17,
        Orange = 18,
        Pink = 19,
        Purple = 20,
        Teal = 21,
        Violet = 22,
        BlueSteel = 23,
        DarkGreen = 24,
        DarkBlue = 25
    }
}
