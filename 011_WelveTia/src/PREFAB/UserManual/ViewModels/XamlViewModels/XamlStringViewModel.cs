/*
 * Holds one SlideShowString of manual body text as an IXamlViewModel tree item, exposed through a
 * change-notifying property for binding.
 */
using System;
using Common.Builders.SlideShow.Text;
using Common.ViewModels.Base;
using PREFAB.UserManual.Builder.Interface;

namespace PREFAB.UserManual.ViewModels.XamlViewModels
{
    public class XamlStringViewModel : BaseViewModel, IXamlViewModel
    {
        private SlideShowString slideShowString;

        public SlideShowString SlideShowString
        {
            get => slideShowString;
            set
            {
                // Setting a value Equals reports as equal returns early, so PropertyChanged fires
                // only when the text actually changes.
                if (Equals(slideShowString, value)) return;
                slideShowString = value;
                OnPropertyChanged(nameof(SlideShowString));
            }
        }

        public XamlStringViewModel(SlideShowString slideShowString)
        {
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
