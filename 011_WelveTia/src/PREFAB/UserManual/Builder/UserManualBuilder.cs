/*
 * Gathers the user manual's items in order and turns them into the tree view model. Each Add
 * method returns an item builder tied to this instance, and that builder appends its view model to
 * XamlViewModels. Most of them do this in their own Build, but LaTeX formulas are appended on each
 * AddFunction call and a ready-made slide show is appended at once. The manual's order is
 * therefore the order of those appends, and an item whose Build is never called is left out.
 */
using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.Builder.Items;
using PREFAB.UserManual.ViewModels;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder
{
    public class UserManualBuilder : IUserManualBuilder
    {
        /// <summary>
        /// Internal so the item builders in this assembly can append to it; the list is never
        /// cleared, so items only ever accumulate.
        /// </summary>
        internal readonly List<IXamlViewModel> XamlViewModels = new List<IXamlViewModel>();

        public IXamlSectionBuilder<IUserManualBuilder> AddSection(string sectionText)
        {
            return new XamlSectionBuilder(this, sectionText);
        }

        public IXamlSectionBuilder<IUserManualBuilder> AddSubSection(string sectionText)
        {
            return new XamlSubSectionBuilder(this, sectionText);
        }

        public IXamlSectionBuilder<IUserManualBuilder> AddSubSubSection(string sectionText)
        {
            return new XamlSubSubSectionBuilder(this, sectionText);
        }

        /// <summary>
        /// The slide show goes in straight away, with no further builder step.
        /// </summary>
        public IUserManualBuilder AddSlideShow(XamlSlideShowViewModel slideShowViewModel)
        {
            XamlViewModels.Add(slideShowViewModel);

            return this;
        }

        public Common.Builders.Size.ISizeBuilder<Common.Interfaces.Document.IPathBuilder<Common.Builders.Common.IBuilder<IUserManualBuilder>>> AddImage()
        {
            return new XamlImageBuilder(this);
        }


        public Common.Builders.SlideShow.Interfaces.ISlideShowStringBuilder<IUserManualBuilder> AddText()
        {
            return new XamlStringBuilder(this);
        }

        public Common.Builders.SlideShow.Interfaces.ISlideShowLatexFunctionBuilder<IUserManualBuilder> AddLatexFunction()
        {
            return new XamlLatexFunctionBuilder(this);
        }

        public Common.Builders.SlideShow.Interfaces.ISlideShowBuilder<IUserManualBuilder> AddSlideShow()
        {
            return new XamlSlideShowBuilder(this);
        }

        /// <summary>
        /// The whole list gathered so far is passed to the tree view model, so items should be
        /// added before this is called.
        /// </summary>
        public ITreeViewWithContextViewModel Build()
        {
            return new TreeViewWithContextViewModel(XamlViewModels);
        }

        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
