using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Language.NewFeatures;
using PREFAB.NewFeatures;
using PREFAB.UserManual.ViewModels;
using PREFAB.UserManual.ViewModels.XamlViewModels;
using Xunit;

namespace Program.Tests.Report
{
    /// <summary>
    /// The user manual page's view model builds its tree through UserManualBuilder: five
    /// top-level sections in call order, the guides as slide shows, and one release-notes
    /// subsection per bound new-features slide show.
    /// </summary>
    public class UserManualTests
    {
        [Fact]
        public void TheManualHoldsItsSectionsAndOneReleaseNotePerNewFeaturesSlideShow()
        {
            Start.TheProgram.Start();

            var manual = new UserManualViewModel().TreeViewWithContextViewModel;

            var sections = manual.UserManualTreeView;
            Assert.Equal(5, sections.Count);
            Assert.Equal(new NewFeaturesLanguage().NewFeatures, sections.Last().Header);
            Assert.Equal(IoC.GetAll<INewFeatures>().Count(), sections.Last().UserManualTreeView.Count);
            Assert.True(manual.XamlViewModels.OfType<XamlSlideShowViewModel>().Count() >= 6);
        }
    }
}
