/*
 * Text alignment options. Unknown is zero, so it is the default.
 */
namespace Common.Enum;

public enum TextAlignmentEnum
{
    Unknown,
    Left,
    Center,
    Right,
    Justify
}
