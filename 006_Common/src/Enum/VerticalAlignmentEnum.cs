/*
 * Vertical alignment options. Unknown is zero, so it is the default.
 */
namespace Common.Enum;

public enum VerticalAlignmentEnum
{
    Unknown,
    Top,
    Center,
    Bottom,
    Stretch,
}
