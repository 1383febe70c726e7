using FluentPDF.Enum;

namespace WelveTia.Print.Drawing.Icons
{
    /// <summary>
    /// The colours of the load and structure icons: the structure's fill and outline, the loads
    /// acting on it and their reactions.
    /// </summary>
    public static class StructureColor
    {
        public const Color Force = Color.Red;
        public const Color ForceAction = Color.Blue;
        public const Color Line = Color.Black;
        public const Color DarkLine = Color.DarkGray;
        public const Color Fill = Color.LightGray;
        public const Color StructureFill = Color.Gray;
    }
}
