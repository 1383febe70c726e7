/*
 * Adds LaTeX formulas to the parent manual one at a time. Each AddFunction call appends straight
 * to the parent's list, so formulas stay in call order among the other items. Build adds nothing
 * and only returns the parent.
 */
using Common.Builders.Common;
using Common.Builders.SlideShow.Interfaces;
using Common.InversionOfControl.FluentAPI;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Items
{
    public class XamlLatexFunctionBuilder : ISlideShowLatexFunctionBuilder<IUserManualBuilder>
    {
        private readonly UserManualBuilder userManualBuilder;

        public XamlLatexFunctionBuilder(UserManualBuilder userManualBuilder)
        {
            this.userManualBuilder = userManualBuilder;
        }

        /// <summary>
        /// The formula is in the manual as soon as this returns, even if Build is never called.
        /// </summary>
        public ISlideShowLatexFunctionBuilder<IUserManualBuilder> AddFunction(string function)
        {
            userManualBuilder.XamlViewModels.Add(new XamlLatexFunctionViewModel(function));
            return this;
        }
        public IUserManualBuilder Build()
        {
            return userManualBuilder;
        }

        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }

    }
}
