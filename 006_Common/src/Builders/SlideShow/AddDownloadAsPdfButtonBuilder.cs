/*
 * Lets the slide-show dialog setup attach an action to its download-as-PDF button; Command writes
 * the action onto the shared window view model and returns the originating slides builder so the
 * fluent chain continues.
 */
using System;
using Common.Dialogs;
using Common.Interfaces.SlideShow;
using Common.ViewModels.SlideShow;

namespace Common.Builders.SlideShow
{
    public class AddDownloadAsPdfButtonBuilder : IDownloadAsPdfBuilder

    {
        private readonly AddSlidesBuilder addSlidesBuilder;
        private readonly SlideShowWindowViewModel viewModel;

        public AddDownloadAsPdfButtonBuilder(AddSlidesBuilder addSlidesBuilder, SlideShowWindowViewModel viewModel)
        {
            this.addSlidesBuilder = addSlidesBuilder;
            this.viewModel = viewModel;
        }

        public IAddSlidesBuilder Command(Action commandAction)
        {
            viewModel.DownloadPdfAction = commandAction;
            return addSlidesBuilder;
        }

    }
}
