/*
 * Maps numeric values to colours. Values are gathered into a set, and the first colour request
 * lazily pairs the sorted values with a generated palette to build ColorValue anchors. Each later
 * request clamps to the end anchors, or hands the two anchors around the value to
 * ColorValue.GetColor, and returns hex via RGBToHEX. Palettes start from a fixed list, grow by
 * blending neighbours until large enough, are ordered by the RBGToHSL key, and throw once they
 * pass 1000 colours. CanvasColorScheme adds name registration on its CanvasBuilder and the
 * MaxColors and MaxGradientColors caps; HslToDeviceRgb converts HSL to 0–255 RGB.
 */
using FluentPDF.Canvas;
using FluentPDF.Common;
using iText.Kernel.Colors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;

namespace FluentPDF.ColorScheme {
    //Colors adapt to the values that has been added to the colorScheme
    internal class CanvasColorScheme {
        /// <summary>
        /// Holds the builder whose ColorSchemes dictionary SetName registers this scheme in.
        /// </summary>
        private readonly CanvasBuilder canvasBuilder;
        internal string Name;
        /// <summary>
        /// MaxColors and MaxGradientColors are read only when anchors are first built: more
        /// distinct values than MaxColors switches to at most MaxGradientColors anchors.
        /// </summary>
        internal int MaxColors;
        internal int MaxGradientColors;
        /// <summary>
        /// Anchors. Once non-empty (through AddColorValue or the first colour request), no palette
        /// is generated, and values added later no longer change the mapping.
        /// </summary>
        internal readonly List<ColorValue> ColorValues = new();
        /// <summary>
        /// A set, so adding the same value twice counts once toward the anchor count.
        /// </summary>
        internal readonly HashSet<double> Values = new();
        

        public CanvasColorScheme(CanvasBuilder canvasBuilder) {
            this.canvasBuilder = canvasBuilder;
        }
        public void AddColorValue(ColorValue colorValue) {
            ColorValues.Add(colorValue);
        }
        public void AddValue(double value) {
            Values.Add(value);
        }

        internal void SetName(string name) {
            // Names must be unique per builder, and the check precedes registration, so a
            // duplicate leaves Name and the dictionary unchanged.
            if(canvasBuilder.ColorSchemes.ContainsKey(name)) {
                throw new Exception("A color scheme with the specified name already exist.");
            }
            Name = name;
            canvasBuilder.ColorSchemes.Add(name, this);
        }

        public string GetHexColor(double value) {
            return GetDeviceRgbColor(value).RGBToHEX();
        }

        private DeviceRgb GetDeviceRgbColor(double value) {
            // When no anchors were added, at least one value is required: with an empty set no
            // anchors are made, and the First calls below throw.
            if(!ColorValues.Any()) {
                // Example: 20 values with MaxColors 10 and MaxGradientColors 5 gives 5 anchors; 8
                // values with the same caps gives 8.
                int numberOfColors = Values.Count > MaxColors ? Math.Min(Values.Count, MaxGradientColors) : Values.Count;
                var argContribution = Values.OrderBy(x => x).ToList();
                var colors = GenerateColors(numberOfColors).ToList();

                // A single anchor returns its palette colour directly on this first call; later
                // calls reach the one-anchor branch below.
                if(numberOfColors == 1) {
                    ColorValues.Add(new(colors[0], Values.First()));
                    return colors.First().HEXToRGB();
                }

                List<double> newVals;

                if(Values.Count == numberOfColors) {
                    newVals = argContribution;
                } else {
                    // With fewer anchors than values, the smallest and largest values are kept and
                    // interior values are sampled. Example: values 1..10 with 4 anchors trims the
                    // list to 2..9 (8 items); i=1 picks index (int)(8*0.25)+1=3, value 5; i=2
                    // picks index 5, value 7. The anchors are then 1, 5, 7, 10.
                    newVals = new() { argContribution.First(), argContribution.Last() };
                    argContribution.RemoveAt(0);
                    argContribution.RemoveAt(argContribution.Count - 1);
                    for(int i = 1; i < numberOfColors - 1; i++) {
                        newVals.Add(argContribution[(int)((argContribution.Count) * ((double)i / numberOfColors)) + 1]);
                    }
                }
                // Palette colours go to the chosen values in ascending order, so colour i belongs
                // to the i-th smallest value.
                for(int i = 0; i < numberOfColors; i++) {
                    ColorValues.Add(new(colors[i], newVals.OrderBy(x => x).ToList()[i]));
                }
            }
            // With one anchor, GetColor is called with that anchor as both ends.
            if(ColorValues.Count == 1) {
                return ColorValues.First().GetColor(ColorValues.First(), value);
            }

            var orderedColors = ColorValues.OrderBy(x => x.Value).ToList();
            // Values outside the anchor range clamp to the end anchor's colour at its own value.
            if(value <= orderedColors.First().Value) {
                return orderedColors.First().GetColor(orderedColors.First(), orderedColors.First().Value);
            }
            if(value >= orderedColors.Last().Value) {
                return orderedColors.Last().GetColor(orderedColors.Last(), orderedColors.Last().Value);
            }
            // Finds the first anchor whose value is not below the request. One exists because the
            // value is under the last anchor. Its index is at least 1 because the value is above
            // the first anchor, so i2-1 is the lower neighbour.
            int i2 = 0;
            while(orderedColors[i2].Value < value)
                i2++;
            return orderedColors[Math.Max(i2 - 1, 0)].GetColor(orderedColors[i2], value);
        }
        private IEnumerable<string> GenerateColors(int count) {
            var result = new List<DeviceRgb>() {
                new DeviceRgb(_red: 255, _green: 0,   _blue: 0),
                new DeviceRgb(_red: 0,   _green: 255, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 0,   _blue: 255),
                new DeviceRgb(_red: 255, _green: 255, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 255, _blue: 255),
                new DeviceRgb(_red: 255, _green: 0,   _blue: 255),

                new DeviceRgb(_red: 100, _green: 0,   _blue: 0),
                new DeviceRgb(_red: 0,   _green: 100, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 0,   _blue: 100),
                new DeviceRgb(_red: 100, _green: 100, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 100, _blue: 100),
                new DeviceRgb(_red: 100, _green: 0,   _blue: 100),

                new DeviceRgb(_red: 120, _green: 59,  _blue: 9),
                new DeviceRgb(_red: 128, _green: 128, _blue: 128), 
            };
            
            // Small requests take the first count base colours in written order, then reorder them
            // by the RBGToHSL key.
            if (count <= result.Count) {
                return result.GetRange(0, count).OrderBy(x => x.RBGToHSL()).Select(x => x.RGBToHEX()).ToList();
            }

            result = result.OrderBy(x => x.RBGToHSL()).ToList();
            var newColors = result.ToHashSet();
            while (newColors.Count < count) {
                var colorsToAdd = new List<DeviceRgb>();
                // Each round blends the colours at positions i and i+1 in the current order,
                // adding no more than the shortfall. Example: count 20 from 14 colours gives
                // min(13, 6) = 6 candidates. Each blend is GetColor at 1 between the two colours
                // given values 0 and 2.
                for (int i = 0; i < Math.Min(newColors.Count - 1, count - newColors.Count); i++) {
                    var colorVal1 = new ColorValue(newColors.ToList()[i].RGBToHEX(), 0.0);
                    var colorVal2 = new ColorValue(newColors.ToList()[i+1].RGBToHEX(), 2.0);
                    colorsToAdd.Add(colorVal1.GetColor(colorVal2, 1));
                }
                // Duplicates merge in the set, so a round can add fewer colours than planned and
                // the loop runs again.
                colorsToAdd.ForEach(x => newColors.Add(x));

                // Reordering by the RBGToHSL key places the new colours among their neighbours for
                // the next round's pairing.
                newColors = newColors.OrderBy(x => x.RBGToHSL()).ToHashSet();
                if(newColors.Count > 1000) {
                    throw new Exception("Error - Too many colors required");
                }
            }
            return newColors.OrderBy(x => x.RBGToHSL()).Select(x => x.RGBToHEX()).ToList();
        }
    }

    /// <summary>
    /// Same lookup as CanvasColorScheme, but without naming or caps: every distinct value becomes
    /// an anchor.
    /// </summary>
    public class ColorScheme {
        private readonly List<ColorValue> colorValues = new();
        private readonly HashSet<double> values = new();

        public void AddValue(double value) {
            values.Add(value);
        }
        public string GetHexColor(double value) {
            return GetDeviceRgbColor(value).RGBToHEX();
        }

        private DeviceRgb GetDeviceRgbColor(double value) {
            if(!colorValues.Any()) {
                // Only the first values.Count palette entries are paired with values.
                int numberOfColors = values.Count;
                var argContribution = values.OrderBy(x => x).ToList();

                var colors = GenerateColors(numberOfColors).ToList();

                if(numberOfColors == 1) {
                    colorValues.Add(new(colors[0], values.First()));
                    return colors.First().HEXToRGB();
                }

                List<double> newVals;

                if (values.Count == numberOfColors) {
                    newVals = argContribution;
                } else {
                    newVals = new() { argContribution.First(), argContribution.Last() };
                    argContribution.RemoveAt(0);
                    argContribution.RemoveAt(argContribution.Count - 1);
                    for (int i = 1; i < numberOfColors - 1; i++) {
                        newVals.Add(argContribution[(int)((argContribution.Count) * ((double)i / numberOfColors)) + 1]);
                    }
                }
                for (int i = 0; i < numberOfColors; i++) {
                    colorValues.Add(new(colors[i], newVals.OrderBy(x => x).ToList()[i]));
                }
            }
            if(colorValues.Count == 1) {
                return colorValues.First().GetColor(colorValues.First(), value);
            }

            var orderedColors = colorValues.OrderBy(x => x.Value).ToList();
            if(value <= orderedColors.First().Value) {
                return orderedColors.First().GetColor(orderedColors.First(), orderedColors.First().Value);
            }
            if(value >= orderedColors.Last().Value) {
                return orderedColors.Last().GetColor(orderedColors.Last(), orderedColors.Last().Value);
            }
            int i2 = 0;
            while(orderedColors[i2].Value < value)
                i2++;
            return orderedColors[Math.Max(i2 - 1, 0)].GetColor(orderedColors[i2], value);
        }

        /// <summary>
        /// Unlike the canvas version, each round blends every adjacent pair rather than only the
        /// shortfall, so the list returned can be longer than count. Example: count 20 starts from
        /// 15 colours and adds up to 14 blends, for up to 29 colours.
        /// </summary>
        public IEnumerable<string> GenerateColors(int count) {
            var firstColors = new List<DeviceRgb>() {
                new DeviceRgb(_red: 255, _green: 0,   _blue: 0),
                new DeviceRgb(_red: 0,   _green: 255, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 0,   _blue: 255),
                new DeviceRgb(_red: 255, _green: 255, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 255, _blue: 255),
                new DeviceRgb(_red: 255, _green: 0,   _blue: 255),

                new DeviceRgb(_red: 128, _green: 0,   _blue: 0),
                new DeviceRgb(_red: 0,   _green: 128, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 0,   _blue: 128),
                new DeviceRgb(_red: 128, _green: 128, _blue: 0),
                new DeviceRgb(_red: 0,   _green: 128, _blue: 128),
                new DeviceRgb(_red: 128, _green: 0,   _blue: 128),

                new DeviceRgb(_red: 0,   _green: 0,   _blue: 0),
                new DeviceRgb(_red: 128, _green: 128, _blue: 128), 
                new DeviceRgb(_red: 160, _green: 82,  _blue: 45), 
            };
            
            // Fifteen base colours; up to that many are taken in written order and then sorted by
            // the RBGToHSL key.
            if (count <= firstColors.Count) {
                return firstColors.Take(count).OrderBy(x => x.RBGToHSL()).Select(x => x.RGBToHEX()).ToList();
            }

            var newColors = new HashSet<DeviceRgb>(firstColors);            
            while (newColors.Count < count) {                
                var colorsToAdd = new List<DeviceRgb>();
                var colorsList = newColors.ToList();
                for (int i = 0; i < colorsList.Count-1; i++) {
                    var color1 = colorsList[i];
                    var color2 = colorsList[i+1];
                    colorsToAdd.Add(Blend(color1, color2));
                }
                foreach (var newColor in colorsToAdd) {
                    newColors.Add(newColor);
                }
                // The cap is checked only after a round, so the exception comes once growth passes
                // 1000 colours.
                if (newColors.Count > 1000) { 
                    throw new InvalidOperationException("Too many colors required");
                }
            }
            return newColors.OrderBy(x => x.RBGToHSL()).Select(x => x.RGBToHEX()).ToList();
        }

        private IEnumerable<DeviceRgb> GenerateBaseColors(int count) {
            var colors = new List<DeviceRgb>();

            for (int i = 0; i < count; i++) {
                double hue = 360.0 / count * i;
                colors.Add(HslToDeviceRgb(hue, 0.70, 0.5));
            }

            return colors;
        }
        /// <param name="h">Angle in degrees</param>
        /// <param name="s">Saturation [0..1]</param>
        /// <param name="l">Lightness [0..1]</param>
        public static DeviceRgb HslToDeviceRgb(double h, double s, double l) {
            // Normalize hue to [0, 360)
            h = ((h % 360.0) + 360.0) % 360.0;

            // Clamp inputs to [0, 1]
            s = Clamp01(s);
            l = Clamp01(l);

            double r, g, b;
            if (s <= 0.0) {
                // Achromatic (gray)
                double v = l;
                r = g = b = v;
            } else {
                // Hue scaled to [0, 1) so the one-third channel offsets below act on the same
                // scale.
                double hNorm = h / 360.0;
                // q and p are the upper and lower channel levels. Example: h=0, s=1, l=0.5 gives
                // q=0.5+1-0.5=1 and p=0.
                double q = (l < 0.5) ? (l * (1.0 + s)) : (l + s - l * s);
                double p = 2.0 * l - q;

                // Each channel samples the same curve at hue offsets of +1/3, 0 and -1/3. For the
                // red example above, r gets t=1/3 (plateau, 1), g gets t=0 (ramp start, 0), and b
                // gets t=-1/3 wrapped to 2/3 (floor, 0). That gives 255, 0, 0.
                r = HueToRgb(p, q, hNorm + (1.0 / 3.0));
                g = HueToRgb(p, q, hNorm);
                b = HueToRgb(p, q, hNorm - (1.0 / 3.0));
            }

            // Math.Round rounds halves to even by default, so a gray with l=0.5 gives 127.5, which
            // becomes 128.
            int R = (int)System.Math.Round(Clamp01(r) * 255.0);
            int G = (int)System.Math.Round(Clamp01(g) * 255.0);
            int B = (int)System.Math.Round(Clamp01(b) * 255.0);

            return new DeviceRgb(R, G, B);
        }

        /// <summary>
        /// t is wrapped once into [0, 1], which suffices for hNorm plus or minus 1/3. The curve
        /// then rises from p to q before 1/6, holds q until 1/2, falls back to p by 2/3, and stays
        /// at p.
        /// </summary>
        private static double HueToRgb(double p, double q, double t) {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1.0 / 6.0) return p + (q - p) * 6.0 * t;
            if (t < 1.0 / 2.0) return q;
            if (t < 2.0 / 3.0) return p + (q - p) * (2.0 / 3.0 - t) * 6.0;
            return p;
        }

        private static double Clamp01(double x) {
            if (x < 0) return 0;
            if (x > 1) return 1;
            return x;
        }

        /// <summary>
        /// GetColorValue gives channels as fractions of 1, so the mean is scaled back to 0–255 and
        /// truncated by the int cast. Red and blue blend to 0.5*255 = 127.5 per channel, giving
        /// (127, 0, 127).
        /// </summary>
        private DeviceRgb Blend(DeviceRgb c1, DeviceRgb c2) {
            var c1Values = c1.GetColorValue();
            var c2Values = c2.GetColorValue();

            var blendedR = (c1Values[0] + c2Values[0]) / 2;
            var blendedG = (c1Values[1] + c2Values[1]) / 2;
            var blendedB = (c1Values[2] + c2Values[2]) / 2;

            return new DeviceRgb((int)(blendedR*255), (int)(blendedG*255), (int)(blendedB*255));
        }
    }
}
