/*
 * Message severities, numbered 0 to 3 as None, Info, Warning and Error.
 */
namespace Common.Enum;

public enum InformationTypeEnum
{
    None,
    Info,
    Warning,
    Error
}
