namespace Common.ViewModels.ComboBox
{
    /// <summary>
    /// One choice of a combo box that stands for an enum value: the shown name, the value and a
    /// tooltip.
    /// </summary>
    public class ComboBoxEnumViewModel
    {
        public string Name { get; set; }

        public System.Enum Enum { get; set; }

        public string ToolTip { get; set; }
    }
}
