/*
 * Configures a slide-show window view model through a fluent chain and then shows it. Every setter
 * writes straight to the one view model passed in, so all builders in a chain share that state.
 * The two button methods switch a button on and return a sub-builder whose Command sets the
 * button's action and returns here. ShowDialog hands the finished view model to a new
 * DialogSlideShowBox.
 */
using Common.Dialogs;
using Common.Interfaces.SlideShow;
using Common.ViewModels.SlideShow;

namespace Common.Builders.SlideShow
{
    public class AddSlidesBuilder : IAddSlidesBuilder
    {
        private readonly SlideShowWindowViewModel viewModel;

        public AddSlidesBuilder(SlideShowWindowViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public IAddSlidesBuilder Title(string title)
        {
            viewModel.Title = title;
            return this;
        }

        public IAddSlidesBuilder CancelText(string text)
        {
            viewModel.CancelText = text;
            return this;
        }

        public IAddSlidesBuilder FullScreen()
        {
            viewModel.FullScreen = true;
            return this;
        }

        public IAddDoNotShowBuilder AddDoNotShowButton()
        {
            viewModel.ShowDoNotShowAgainButton = true;
            return new AddDoNotShowButtonBuilder(this, viewModel);
        }

        public IDownloadAsPdfBuilder AddDownloadAsPdfButton()
        {
            viewModel.ShowDownloadAsPdfButton = true;
            return new AddDownloadAsPdfButtonBuilder(this, viewModel);
        }

        public void ShowDialog()
        {
            new DialogSlideShowBox(viewModel).ShowDialog(viewModel);
        }
    }
}
