// Stand-in for devDept Eyeshot (devDept.Eyeshot.Labels): the CAD viewport library is served by no
// registry here. Only the members the 3D view (007) calls; a label is kept, not drawn.
using System.Drawing;

namespace devDept.Eyeshot.Labels
{
    public class OutlinedText
    {
        public OutlinedText(double x, double y, double z, string text, Font font, Color fillColor, Color outlineColor,
            ContentAlignment alignment)
        {
            Text = text;
        }

        internal string Text { get; }
        public bool Visible { get; set; } = true;
    }
}
