/*
 * Numbered from A10 = 1 up to A0 = 11, so larger paper compares greater.
 */
using System;

namespace FluentPDF.Enum
{
    public enum PaperSize
    {
        A10 = 1,
        A9 = 2,
        A8 = 3,
        A7 = 4,
        A6 = 5,
        A5 = 6,
        A4 = 7,
        A3 = 8,
        A2 = 9,
        A1 = 10,
        A0 = 11
    }
}
