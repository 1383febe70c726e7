/*
 * Normal and Bold weights are numbered from one, so zero names no member.
 */
namespace Common.Enum;

public enum FontWeightEnum
{
    Normal=1,
    Bold=2
}
