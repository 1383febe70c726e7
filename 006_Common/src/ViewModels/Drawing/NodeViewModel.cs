/*
 * Base for anything placed on a drawing: an X and Y position and a four-value margin, each raising
 * OnPropertyChanged when it changes.
 */
using System.Collections.Generic;
using Common.ViewModels.Base;

namespace Common.ViewModels.Drawing
{
    public class NodeViewModel : BaseViewModel
    {
        private double _xPos;
        public double XPos
        {
            get => _xPos;
            set
            {
                if (_xPos == value)
                    return;

                _xPos = value;
                OnPropertyChanged();
            }
        }

        private double _yPos;
        public double YPos
        {
            get => _yPos;
            set
            {
                if (_yPos == value)
                    return;

                _yPos = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as four zeros. The setter compares list references, so editing entries in place
        /// raises no notification; assign a new list to have the change reported.
        /// </summary>
        private List<double> _margin = new List<double> {0, 0, 0, 0};
        public List<double> Margin
        {
            get => _margin;
            set
            {
                if (Equals(_margin, value))
                    return;

                _margin = value;
                OnPropertyChanged();
            }
        }
    }

}
