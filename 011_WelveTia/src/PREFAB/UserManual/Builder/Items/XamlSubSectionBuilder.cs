/*
 * Builds a user-manual subsection heading. The constructor wraps the title in 28-point text in the
 * "Default" colour with no italic, bold or underline. Build appends the resulting view model to
 * the manual's XamlViewModels and returns the manual builder for further chaining.
 */
using Common.Builders.Common;
using Common.Icon;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Items
{
    public class XamlSubSectionBuilder :
        IXamlSectionBuilder<IUserManualBuilder>
    {
        private readonly UserManualBuilder userManualBuilder;
        private readonly XamlSubSectionViewModel xamlSectionViewModel;

        public XamlSubSectionBuilder(UserManualBuilder userManualBuilder, string title)
        {
            this.userManualBuilder = userManualBuilder;
            var str = new Common.Builders.SlideShow.Text.SlideShowString
            {
                Text = title,
                TextStyleObject = new Common.Builders.SlideShow.TextStyle
                {
                    Size = 28,
                    IsItalic = false,
                    IsBold = false,
                    Color = "Default",
                    IsUnderline = false
                }
            };
            xamlSectionViewModel = new XamlSubSectionViewModel(str);
        }

        /// <summary>
        /// Each call adds the same view model instance again, so calling Build twice lists the
        /// heading twice.
        /// </summary>
        public IUserManualBuilder Build()
        {
            userManualBuilder.XamlViewModels.Add(xamlSectionViewModel);
            return userManualBuilder;
        }

        /// <summary>
        /// Sets the icon on the view model created in the constructor and returns this builder so
        /// Build can follow.
        /// </summary>
        public IBuilder<IUserManualBuilder> SetIcon(IIconViewModel icon)
        {
            xamlSectionViewModel.Icon = icon;
            return this;
        }
    }
}
