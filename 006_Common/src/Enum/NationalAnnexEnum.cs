// ReSharper disable once CheckNamespace
namespace Common.Enum;

/// <summary>
/// Common comes first and is the default when no country is chosen.
/// </summary>
public enum NationalAnnexEnum
{
    Common,
    Denmark,
    Sweden,
    Norway,
    Finland
}
