/*
 * Which side of a line a point lies on: clockwise, counter-clockwise, or on the line.
 */
using System;

namespace FluentPDF.Enum
{
    public enum PointLocationToLine
    {
        ClockWise = 1,
        CounterClockwise = 2,
        OnLine = 3,
    }
}
