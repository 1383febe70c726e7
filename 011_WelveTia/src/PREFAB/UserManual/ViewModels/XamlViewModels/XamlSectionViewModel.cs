/*
 * Represents a top-level section heading in the manual tree as a SlideShowString title plus an
 * optional icon, both exposed as change-notifying properties so bound views update when either is
 * replaced.
 */
using System;
using Common.Builders.SlideShow.Text;
using Common.Icon;
using Common.ViewModels.Base;
using PREFAB.UserManual.Builder.Interface;

namespace PREFAB.UserManual.ViewModels.XamlViewModels
{
    public class XamlSectionViewModel : BaseViewModel, IXamlViewModel
    {
        private SlideShowString slideShowString;
        /// <summary>
        /// The constructor does not set this, so it stays null until Icon is assigned.
        /// </summary>
        private IIconViewModel iconViewModel;

        public SlideShowString SlideShowString
        {
            get => slideShowString;
            set
            {
                // Equals decides whether the new title counts as a change; an equal value is
                // neither stored nor announced.
                if (Equals(slideShowString, value)) return;
                slideShowString = value;
                OnPropertyChanged(nameof(SlideShowString));
            }
        }

        public IIconViewModel Icon
        {
            get => iconViewModel;
            set
            {
                if (Equals(iconViewModel, value)) return;
                iconViewModel = value;
                OnPropertyChanged(nameof(Icon));
            }
        }

        public XamlSectionViewModel(SlideShowString slideShowString)
        {
            // Set through the property, so a non-null title raises PropertyChanged once during
            // construction.
            SlideShowString = slideShowString;
        }

        public void Break()
        {
            throw new NotImplementedException();
        }

        public void ToPdf()
        {
            throw new NotImplementedException();
        }
    }
}
