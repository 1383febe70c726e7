/*
 * Cursor kinds with explicit numbers that do not follow declaration order. None is zero, so it is
 * the default value, and code that converts these must use the numbers rather than the position.
 */
namespace Common.Enum;

public enum Cursor
{
    AppStarting = 3,
    Arrow = 2,
    ArrowCD = 27,
    Cross = 4,
    Hand = 14,
    Help = 5,
    IBeam = 6,
    No = 1,
    None = 0,
    Pen = 15,
    ScrollAll = 18,
    ScrollE = 22,
    ScrollN = 1,
    ScrollNE = 24,
    ScrollNS = 16,
    ScrollNW = 23,
    ScrollS = 20,
    ScrollSE = 26,
    ScrollSW = 25,
    ScrollW = 21,
    ScrollWE = 17,
    SizeAll = 7,
    SizeNESW = 8,
    SizeNS = 9,
    SizeNWSE = 10,
    SizeWE = 11,
    Uparrow = 12,
    Wait = 13
}
