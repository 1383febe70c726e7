/*
 * Wraps a SlideShowViewModel so a slide show can be placed in the manual tree as an
 * IXamlViewModel; the user manual wraps each step-by-step guide and each new-features slide show
 * this way.
 */
using System;
using Common.Icon;
using Common.ViewModels.Base;
using Common.ViewModels.Pages;
using PREFAB.UserManual.Builder.Interface;


namespace PREFAB.UserManual.ViewModels.XamlViewModels
{
    public class XamlSlideShowViewModel : BaseViewModel, IXamlViewModel
    {
        private SlideShowViewModel slideShowViewModel;

        public SlideShowViewModel SlideShowViewModel
        {
            get => slideShowViewModel;
            set
            {
                if(Equals(slideShowViewModel, value)) return;
                slideShowViewModel = value;
                OnPropertyChanged(nameof(SlideShowViewModel));
            }
        }

        public XamlSlideShowViewModel(SlideShowViewModel slideShowViewModel)
        {
            // Set through the property, so the wrapped view model is readable from
            // SlideShowViewModel as soon as construction ends.
            SlideShowViewModel = slideShowViewModel;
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
