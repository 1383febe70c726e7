// Stands in for iText 7 (itext.kernel, iText.Kernel.Colors), which no registry here serves.
using System;
using System.Linq;

namespace iText.Kernel.Colors
{
    public class Color
    {
        protected float[] colorValue;

        protected Color(float[] colorValue)
        {
            this.colorValue = colorValue;
        }

        /// <summary>The components, each 0 to 1.</summary>
        public virtual float[] GetColorValue() => colorValue;

        /// <summary>
        /// iText's Color also holds a colour space and compares it. This stub has none, so equality
        /// and the hash depend only on the runtime type and the components.
        /// </summary>
        public override bool Equals(object o)
        {
            return o is Color other && other.GetType() == GetType() && colorValue.SequenceEqual(other.colorValue);
        }

        public override int GetHashCode()
        {
            return colorValue.Aggregate(17, (h, v) => h * 31 + v.GetHashCode());
        }
    }

    public class DeviceRgb : Color
    {
        public static readonly Color BLACK = new DeviceRgb(0, 0, 0);
        public static readonly Color WHITE = new DeviceRgb(255, 255, 255);

        public DeviceRgb(float r, float g, float b) : base(new[] {Clamp(r), Clamp(g), Clamp(b)})
        {
        }

        public DeviceRgb(int _red, int _green, int _blue) : this(_red / 255f, _green / 255f, _blue / 255f)
        {
        }

        /// <summary>From a System.Drawing colour, as iText's DeviceRgb(Color) does.</summary>
        public DeviceRgb(System.Drawing.Color color) : this(color.R, color.G, color.B)
        {
        }

        public DeviceRgb() : this(0f, 0f, 0f)
        {
        }

        private static float Clamp(float v) => Math.Max(0f, Math.Min(1f, v));
    }
}
