/*
 * A set of named colors. Unknown is the zero default, and None is kept apart from Transparent.
 */
namespace Common.Enum;

public enum Color
{
    Unknown,
    None,
    Transparent,
    PribeDexColor,
    MaterialDesignBody,
    MaterialDesignPaper,
    Orange
}
