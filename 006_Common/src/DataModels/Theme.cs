/*
 * Light and Dark are numbered from one, so the default zero names neither.
 */
namespace Common.DataModels;

public enum Theme
{
    Light = 1,
    Dark = 2,
}
