/*
 * Builds a user-manual sub-subsection heading. The title is wrapped in 20-point text, smaller than
 * the 28 points XamlSubSectionBuilder uses, in the "Default" colour with no italic, bold or
 * underline. Build appends the view model to the manual's XamlViewModels and returns the manual
 * builder for chaining.
 */
using Common.Builders.Common;
using Common.Icon;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Items
{
    public class XamlSubSubSectionBuilder :
        IXamlSectionBuilder<IUserManualBuilder>
    {
        private readonly UserManualBuilder userManualBuilder;
        private readonly XamlSubSubSectionViewModel xamlSectionViewModel;

        public XamlSubSubSectionBuilder(UserManualBuilder userManualBuilder, string title)
        {
            this.userManualBuilder = userManualBuilder;
            var str = new Common.Builders.SlideShow.Text.SlideShowString
            {
                Text = title,
                TextStyleObject = new Common.Builders.SlideShow.TextStyle
                {
                    Size = 20,
                    IsItalic = false,
                    IsBold = false,
                    Color = "Default",
                    IsUnderline = false
                }
            };
            xamlSectionViewModel = new XamlSubSubSectionViewModel(str);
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
        /// Build can still follow.
        /// </summary>
        public IBuilder<IUserManualBuilder> SetIcon(IIconViewModel icon)
        {
            xamlSectionViewModel.Icon = icon;
            return this;
        }
    }
}
