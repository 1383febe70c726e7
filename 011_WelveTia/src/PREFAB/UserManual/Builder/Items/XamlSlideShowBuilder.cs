/*
 * Holds the slides of one slide show and, on Build, turns them into a single slide-show item at
 * the end of the parent manual. AddSlide gives a new page builder tied to this instance each time.
 * Build reads Slides as it stands at that moment, so slides must be in the list before Build is
 * called.
 */
using System.Collections.Generic;
using Common.Builders.Common;
using Common.Builders.SlideShow;
using Common.Builders.SlideShow.Interfaces;
using Common.ViewModels.Pages;
using Common.InversionOfControl.FluentAPI;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Items
{
    public class XamlSlideShowBuilder : ISlideShowBuilder<IUserManualBuilder>
    {
        private readonly UserManualBuilder userManualBuilder;

        /// <summary>
        /// Each inner list is one slide and holds that slide's item builders in order.
        /// </summary>
        public List<List<ISlideShowItemBuilder>> Slides { get; set; } = new List<List<ISlideShowItemBuilder>>();

        public XamlSlideShowBuilder(UserManualBuilder userManualBuilder)
        {
            this.userManualBuilder = userManualBuilder;
        }

        public ISlideShowPageBuilder<IUserManualBuilder> AddSlide()
        {
            return new SlideShowPageBuilder<IUserManualBuilder>(this);
        }

        public IUserManualBuilder Build()
        {
            // The list is handed over as it is when Build runs, and anything added to it later
            // isn't read by this call.
            var slideShowViewModel = new SlideShowViewModel(Slides);

            userManualBuilder.XamlViewModels.Add(new XamlSlideShowViewModel(slideShowViewModel));

            return userManualBuilder;
        }

        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
