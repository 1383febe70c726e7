namespace Common.Window
{
    /// <summary>
    /// Where a window stands against the edges of its screen's work area.
    /// </summary>
    public enum WindowDockPosition
    {
        Undocked,
        Left,
        Right,
        TopBottom,
    }
}
