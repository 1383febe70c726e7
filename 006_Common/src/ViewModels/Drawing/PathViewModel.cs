/*
 * Extends a drawing node with what is needed to draw a shape: a geometry string, rotation, stroke
 * and fill colours, stroke thickness and a TextListViewModel tooltip. Every setter compares
 * against the current value and calls OnPropertyChanged only when the value differs. The geometry
 * string is compared ordinally, so a difference in letter case counts as a change.
 */
using System;
using Common.Enum;
using Common.ViewModels.Base;
using Common.ViewModels.Text;

namespace Common.ViewModels.Drawing
{
    public class PathViewModel : NodeViewModel
    {
        /// <summary>
        /// Geometry starts null, and the ordinal comparison treats null and an empty string as
        /// different values.
        /// </summary>
        private string _geometry;
        public string Geometry
        {
            get => _geometry;
            set
            {
                if (string.Equals(_geometry, value, StringComparison.Ordinal))
                    return;

                _geometry = value;
                OnPropertyChanged();
            }
        }

        private double _rotation;
        public double Rotation
        {
            get => _rotation;
            set
            {
                // Doubles are compared exactly, so even a tiny rounding difference counts as a new
                // value and raises a notification.
                if (_rotation == value)
                    return;

                _rotation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both colours start as Color.None, and StrokeThickness starts at zero.
        /// </summary>
        private Color _stroke = Color.None;
        public Color Stroke
        {
            get => _stroke;
            set
            {
                if (_stroke == value)
                    return;

                _stroke = value;
                OnPropertyChanged();
            }
        }

        private Color _fill = Color.None;
        public Color Fill
        {
            get => _fill;
            set
            {
                if (_fill == value)
                    return;

                _fill = value;
                OnPropertyChanged();
            }
        }

        private double _strokeThickness;
        public double StrokeThickness
        {
            get => _strokeThickness;
            set
            {
                if (_strokeThickness == value)
                    return;

                _strokeThickness = value;
                OnPropertyChanged();
            }
        }

        private TextListViewModel _toolTip;
        public TextListViewModel ToolTip
        {
            get => _toolTip;
            set
            {
                if (Equals(_toolTip, value))
                    return;

                _toolTip = value;
                OnPropertyChanged();
            }
        }
    }
}
