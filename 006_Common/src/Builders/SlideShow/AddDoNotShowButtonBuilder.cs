/*
 * Lets the slide-show dialog setup attach an action to its do-not-show-again button: Command
 * stores the action on the shared window view model and hands control back to the slides builder
 * so chaining continues.
 */
using System;
using Common.Dialogs;
using Common.Interfaces.SlideShow;
using Common.ViewModels.SlideShow;

namespace Common.Builders.SlideShow
{
    public class AddDoNotShowButtonBuilder : IAddDoNotShowBuilder
    {
        private readonly AddSlidesBuilder addSlidesBuilder;
        private readonly SlideShowWindowViewModel viewModel;

        public AddDoNotShowButtonBuilder(AddSlidesBuilder addSlidesBuilder, SlideShowWindowViewModel viewModel)
        {
            this.addSlidesBuilder = addSlidesBuilder;
            this.viewModel = viewModel;
        }

        public IAddSlidesBuilder Command(Action commandAction)
        {
            viewModel.DoNotShowAgainAction = commandAction;
            return addSlidesBuilder;
        }
    }
}
