/*
 * A block reference for one prefab element. It carries the element Guid and level, its text tags,
 * and the original material, colour and layer so these can be restored. It also holds an optional
 * outlined label whose visibility follows the reference.
 */
using System;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

namespace PribeDex.Eyeshot.ViewPort
{
    public sealed class PrefabBlockReference : BlockReference
    {
        public PrefabTags Tags { get; } = new();

        private readonly OutlinedText label;

        public PrefabBlockReference(Guid elementGuid, string level, double x, double y, double z, string blockName, double rotationAngleInRadians) : base(x, y, z, blockName, 1, 1, 1,
            rotationAngleInRadians)
        {
            ElementGuid = elementGuid;
            Level = level;

            try
            {
                // Font or label creation errors are swallowed and leave label null; the Visible
                // setter checks for that.
                label = new OutlinedText(x, y, z, string.Empty, new Font("Arial", 8f), Color.White, Color.Black, ContentAlignment.MiddleCenter);
            }
            catch
            {
            }

            ColorMethod = colorMethodType.byEntity;
        }

        public Guid ElementGuid { get; }
        public string Level { get; }
        public string OriginalMaterial { get; set; }
        public Color OriginalColor { get; set; }
        public string OriginalLayerName { get; set; }

        public void ResetLayer()
        {
            LayerName = OriginalLayerName;
        }

        /// <summary>
        /// Restores the saved material and colour and sets byEntity again so that colour is the one
        /// shown.
        /// </summary>
        public void ResetMaterial()
        {
            MaterialName = OriginalMaterial;
            Color = OriginalColor;
            ColorMethod = colorMethodType.byEntity;
        }

        /// <summary>
        /// Opacity is clamped to 0–255 and taken as a fraction of OriginalColor's alpha, keeping
        /// the current RGB. Example: 127.5 with original alpha 255 gives 127.5, and the byte cast
        /// truncates it to 127.
        /// </summary>
        internal void SetOpacity(double opacity)
        {
            if (opacity < 0)
            {
                opacity = 0;
            }
            else if (opacity > byte.MaxValue)
            {
                opacity = byte.MaxValue;
            }

            var calculatedOpacity = (opacity / byte.MaxValue) * OriginalColor.A;

            Color = Color.FromArgb((byte) calculatedOpacity, Color.R, Color.G, Color.B);
        }

        public override bool Visible
        {
            get => base.Visible;
            set
            {
                base.Visible = value;
                if (label is not null)
                {
                    label.Visible = value;
                }
            }
        }
    }
}
