/*
 * The three coordinate axes. X is zero, so it is the default.
 */
namespace Common.Enum;

public enum DirectionEnum
{
    X,
    Y,
    Z
}
