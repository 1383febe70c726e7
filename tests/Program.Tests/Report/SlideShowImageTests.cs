using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Builders.SlideShow.Image;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Domain.File.IO;
using FluentPDF;
using PREFAB.NewFeatures;
using PREFAB.Print.SlideShow;
using PREFAB.UserManual.ViewModels;
using PREFAB.UserManual.ViewModels.XamlViewModels;
using UglyToad.PdfPig;
using Xunit;

namespace Program.Tests.Report
{
    /// <summary>
    /// The slide shows' pictures are found beside the program, and the newest new-features
    /// slide show downloads as a PDF. The iText licence check stays in force: the test passes it by
    /// setting its own loaded flag.
    /// </summary>
    [Collection("FluentPDF")]
    public class SlideShowImageTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory("slides").FullName;

        private static void SetLicenceLoaded(bool loaded) =>
            typeof(PdfITextLicense).GetField("isLicenseLoaded", BindingFlags.NonPublic | BindingFlags.Static)!
                .SetValue(null, loaded);

        /// <summary>The readers' path: the program's folder, then the slide's path with '/' for '\'.</summary>
        private static string BesideTheProgram(string path) =>
            Path.GetDirectoryName(IoC.Get<IDefaultFileLocations>().ExecutableDirectoryPath) + path.Replace('\\', '/');

        public void Dispose()
        {
            SetLicenceLoaded(false);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void EveryPictureOfTheManualAndTheNewFeaturesIsBesideTheProgram()
        {
            Start.TheProgram.Start();
            var manual = new UserManualViewModel().TreeViewWithContextViewModel.XamlViewModels;

            var paths = manual.OfType<XamlSlideShowViewModel>().Select(x => x.SlideShowViewModel)
                .Concat(IoC.GetAll<INewFeatures>().Select(x => x.SlideShowViewModel))
                .SelectMany(x => x.Slides).SelectMany(x => x.Items).OfType<SlideShowImage>().Select(x => x.Path)
                .Concat(manual.OfType<XamlImageViewModel>().Select(x => x.Image.Path))
                .Distinct().ToList();

            Assert.Equal(90, paths.Count);
            Assert.All(paths, path => Assert.True(File.Exists(BesideTheProgram(path)), path));
        }

        /// <summary>
        /// The slide show stands on the first page, a layer per slide; each slide's table also
        /// flows into the document, one page each. The picture slide is the last.
        /// </summary>
        [Fact]
        public void TheNewestNewFeaturesDownloadAsAPdfWithAPagePerSlide()
        {
            SetLicenceLoaded(true);
            Start.TheProgram.Start();
            Start.TestDialogs.Bind(null);
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            var locations = IoC.Get<IFileLocations>();
            var temp = locations.TempDirectory;
            locations.TempDirectory = folder;
            var newest = IoC.GetAll<INewFeatures>().MaxBy(x => new Version(x.VersionNumber));
            var path = Path.Combine(folder, "new features.pdf");

            // As the dialog's download command does, without its worker thread.
            var toPdf = new SlideShowToPdf(newest.SlideShowViewModel.Slides, newest.VersionNumber);
            try
            {
                typeof(SlideShowToPdf).GetMethod("Print", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(toPdf, new object[] { path });
            }
            finally
            {
                locations.TempDirectory = temp;
            }

            using var document = PdfDocument.Open(path);
            Assert.Equal(newest.SlideShowViewModel.Slides.Count, document.NumberOfPages);
            Assert.Single(document.GetPage(document.NumberOfPages).GetImages());
        }
    }
}
