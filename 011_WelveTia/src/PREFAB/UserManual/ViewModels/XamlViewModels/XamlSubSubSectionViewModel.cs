/*
 * Represents a third-level heading in the manual tree as a SlideShowString title plus an optional
 * icon, both exposed as change-notifying properties so bound views update when either is replaced.
 */
using System;
using Common.Builders.SlideShow.Text;
using Common.Icon;
using Common.ViewModels.Base;
using PREFAB.UserManual.Builder.Interface;

namespace PREFAB.UserManual.ViewModels.XamlViewModels
{
    public class XamlSubSubSectionViewModel : BaseViewModel, IXamlViewModel
    {
        private SlideShowString slideShowString;
        /// <summary>
        /// Left null by the constructor; it holds an icon only after Icon is assigned.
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

        public XamlSubSubSectionViewModel(SlideShowString slideShowString)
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
