/*
 * Drawing path that also reacts to the mouse: it tracks hover state when MouseOverEffect is
 * switched on, and it turns two left-button releases within about half a second into a DoubleClick
 * signal. The enter and leave commands exist only while MouseOverEffect is true. Double-click
 * detection uses two flags: LeftMouseButtonClickedOnce, which a background task clears after a
 * delay, and DoubleClick, which clears itself when read. Guid, Id and IndexList are plain
 * notifying properties carried with the path.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.ViewModels.Base;

namespace Common.ViewModels.Drawing
{
    public sealed class PathWithCommands : PathViewModel
    {
        public PathWithCommands()
        {
            // The backing field already starts false, so this assignment hits the equality check
            // and returns; the enter and leave commands stay null until MouseOverEffect is set to
            // true.
            MouseOverEffect = false;
        }

        private Guid _guid;
        public Guid Guid
        {
            get => _guid;
            set
            {
                if (_guid == value)
                    return;

                _guid = value;
                OnPropertyChanged();
            }
        }

        private int _id;
        public int Id
        {
            get => _id;
            set
            {
                if (_id == value)
                    return;

                _id = value;
                OnPropertyChanged();
            }
        }

        private bool _leftMouseButtonClickedOnce;
        public bool LeftMouseButtonClickedOnce
        {
            get => _leftMouseButtonClickedOnce;
            set
            {
                if (_leftMouseButtonClickedOnce == value)
                    return;

                _leftMouseButtonClickedOnce = value;
                // MouseLeftButtonUpCommand returns a new RelayCommand on each read, so announcing
                // it makes listeners re-read the property and get a fresh instance.
                OnPropertyChanged(nameof(MouseLeftButtonUpCommand));
                OnPropertyChanged();
            }
        }

        private bool _doubleClick;
        public bool DoubleClick
        {
            get
            {
                // Reading a true value clears the field directly, without notification, so each
                // double click is seen only by the first reader. The next DoubleClick = true then
                // finds a change in the setter and notifies again.
                if (_doubleClick)
                {
                    _doubleClick = false;
                    return true;
                }
                return _doubleClick;
            }
            private set
            {
                if (_doubleClick == value)
                    return;

                _doubleClick = value;
                OnPropertyChanged();
            }
        }

        private bool _mouseOverEffect;
        public bool MouseOverEffect
        {
            get => _mouseOverEffect;
            set
            {
                if (_mouseOverEffect == value)
                    return;

                _mouseOverEffect = value;
                OnPropertyChanged();

                if (MouseOverEffect)
                {
                    MouseEnterCommand = new RelayCommand(MouseEnter);
                    MouseLeaveCommand = new RelayCommand(MouseLeave);
                    // Hover state is reset whenever the effect is switched on; switching it off
                    // drops the commands but leaves MouseOver at its last value.
                    MouseOver = false;
                }
                else
                {
                    MouseEnterCommand = null;
                    MouseLeaveCommand = null;
                }
            }
        }

        private bool _mouseOver;
        public bool MouseOver
        {
            get => _mouseOver;
            private set
            {
                if (_mouseOver == value)
                    return;

                _mouseOver = value;
                OnPropertyChanged();
            }
        }

        private List<int> _indexList;
        public List<int> IndexList
        {
            get => _indexList;
            set
            {
                if (Equals(_indexList, value))
                    return;

                _indexList = value;
                OnPropertyChanged();
            }
        }

        public ICommand MouseLeftButtonUpCommand => new RelayCommand(MouseLeftButtonUp);

        private void MouseLeftButtonUp()
        {
            // Example: releases at 0 ms and 300 ms find the flag still set and raise DoubleClick.
            // Releases at 0 ms and 700 ms arrive after the flag was cleared at about 500 ms, so
            // the second release starts a new wait.
            if (!LeftMouseButtonClickedOnce)
            {
                LeftMouseButtonClickedOnce = true;
                new Task(() =>
                {
                    Thread.Sleep(500);
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() =>
                    {
                        LeftMouseButtonClickedOnce = false;
                    });
                }).Start();
            }
            else
            {
                DoubleClick = true;
            }
        }

        private ICommand _mouseEnterCommand;
        public ICommand MouseEnterCommand
        {
            get => _mouseEnterCommand;
            set
            {
                if (Equals(_mouseEnterCommand, value))
                    return;

                _mouseEnterCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _mouseLeaveCommand;
        public ICommand MouseLeaveCommand
        {
            get => _mouseLeaveCommand;
            set
            {
                if (Equals(_mouseLeaveCommand, value))
                    return;

                _mouseLeaveCommand = value;
                OnPropertyChanged();
            }
        }

        private void MouseEnter()
        {
            MouseOver = true;
        }

        private void MouseLeave()
        {
            MouseOver = false;
        }
    }
}
