using System.Windows.Forms;

namespace PribeDex.Eyeshot
{
    /// <summary>
    /// The Windows Forms control that the WPF page hosts (through a WindowsFormsHost): it holds the
    /// viewport and fills it out to its own size.
    /// </summary>
    public class PrefabViewportControlWrapper : UserControl
    {
        public PrefabViewportControlWrapper()
        {
            PrefabViewport = new PrefabViewport { Dock = DockStyle.Fill };
            Controls.Add(PrefabViewport);
        }

        public PrefabViewport PrefabViewport { get; }
    }
}
