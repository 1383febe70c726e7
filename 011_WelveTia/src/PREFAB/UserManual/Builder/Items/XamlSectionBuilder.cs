/*
 * Makes a top-level section heading for the manual from a title. The constructor sets the
 * heading's text and style and creates its view model, but the view model only enters the parent's
 * list when Build is called. Calling SetIcon is optional and leaves Build as the only next step. A
 * title such as "Loads" is shown at size 36, in the "Default" colour, with no bold, italic or
 * underline.
 */
using System;
using Common.Builders.Common;
using Common.Builders.SlideShow.Text;
using Common.Builders.SlideShow;
using Common.Enum;
using Common.Icon;
using Common.InversionOfControl.FluentAPI;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Items
{
    public class XamlSectionBuilder : IXamlSectionBuilder<IUserManualBuilder>
    {
        private readonly UserManualBuilder userManualBuilder;
        private readonly XamlSectionViewModel xamlSectionViewModel;

        public XamlSectionBuilder(UserManualBuilder userManualBuilder, string title)
        {
            this.userManualBuilder = userManualBuilder;

            // This style is fixed here, and callers of this builder have no way to change it.
            var slideShowString = new SlideShowString
            {
                Text = title,
                TextStyleObject = new TextStyle
                {
                    Size = 36,
                    IsItalic = false,
                    IsBold = false,
                    Color = "Default",
                    IsUnderline = false,
                }
            };

            xamlSectionViewModel = new XamlSectionViewModel(slideShowString);
        }

        /// <summary>
        /// The heading's place among the manual's items is set by when Build runs, not by when
        /// AddSection was called.
        /// </summary>
        public IUserManualBuilder Build()
        {
            userManualBuilder.XamlViewModels.Add(xamlSectionViewModel);
            return userManualBuilder;
        }

        /// <summary>
        /// The caller's icon object is changed in place: whatever colour it had is replaced, and a
        /// null icon fails on this line.
        /// </summary>
        public IBuilder<IUserManualBuilder> SetIcon(IIconViewModel icon)
        {
            icon.Color = Color.PribeDexColor;
            xamlSectionViewModel.Icon = icon;
            return this;
        }

        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
