/*
 * Wraps one SlideShowImage as an IXamlViewModel tree item, exposing it through a change-notifying
 * Image property that views can bind to.
 */
using System;
using Common.Builders.SlideShow.Image;
using Common.ViewModels.Base;
using PREFAB.UserManual.Builder.Interface;

namespace PREFAB.UserManual.ViewModels.XamlViewModels
{
    public class XamlImageViewModel : BaseViewModel, IXamlViewModel
    {
        private SlideShowImage image;

        public SlideShowImage Image
        {
            get => image;
            set
            {
                if (Equals(image, value)) return;
                image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        public XamlImageViewModel(SlideShowImage image)
        {
            // Assigned through the property; passing null leaves the field null and raises no
            // notification, since Equals(null, null) is true.
            Image = image;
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
