/*
 * Relative font sizes from XXSmall up to XXLarge. Unknown is the zero default.
 */
namespace Common.Enum;

public enum FontSize
{
    Unknown,
    None,
    XXSmall,
    XSmall,
    Small,
    Regular,
    Large,
    XLarge,
    XXLarge
}
