/*
 * Collects an image's size and path through a fixed chain of calls, Width, then Height, then
 * SetPath, then Build, and then adds the image to the parent manual. Each step returns a narrower
 * interface that this same object implements, so callers can only make the calls in that order.
 * Build wraps the image in a view model, appends it to the parent's list, and returns the parent
 * so the caller can go on adding items.
 */
using Common.Builders.Common;
using Common.Builders.Size;
using Common.Builders.SlideShow.Image;
using Common.Interfaces.Document;
using Common.InversionOfControl.FluentAPI;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Items
{
    public class XamlImageBuilder : ISizeBuilder<IPathBuilder<IBuilder<IUserManualBuilder>>>, IHeightBuilder<IPathBuilder<IBuilder<IUserManualBuilder>>>, IPathBuilder<IBuilder<IUserManualBuilder>>, IBuilder<IUserManualBuilder>
    {
        private readonly UserManualBuilder userManualBuilder;
        /// <summary>
        /// All setters write into this image object, and Build hands it to the view model.
        /// </summary>
        private readonly SlideShowImage slideShowImage;

        public XamlImageBuilder(UserManualBuilder userManualBuilder)
        {
            this.userManualBuilder = userManualBuilder;
            slideShowImage = new SlideShowImage();
        }

        /// <summary>
        /// A width of zero or less leaves the image's width unchanged, so Width(-1) keeps whatever
        /// the image started with.
        /// </summary>
        public IHeightBuilder<IPathBuilder<IBuilder<IUserManualBuilder>>> Width(double width)
        {
            if (width > 0) slideShowImage.Width = width;
            return this;
        }

        public IPathBuilder<IBuilder<IUserManualBuilder>> Height(double height)
        {
            if(height > 0) slideShowImage.Height = height;
            return this;
        }

        public IBuilder<IUserManualBuilder> SetPath(string path)
        {
            slideShowImage.Path = path;
            return this;
        }

        /// <summary>
        /// Every call to Build appends another view model around the same image object, so calling
        /// it twice puts the image in the manual twice.
        /// </summary>
        public IUserManualBuilder Build()
        {
            userManualBuilder.XamlViewModels.Add(new XamlImageViewModel(slideShowImage));
            return userManualBuilder;
        }
        /// <summary>
        /// The explicit interface method can't call itself by its simple name, so this resolves to
        /// object.GetType and gives the runtime type.
        /// </summary>
        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }

    }
}
