/*
 * A user control for a card with a header, an icon, a corner radius and header alignment, plus an
 * optional help popup. The popup comes from either the ToolTip or an attached slide show.
 * PopUpVisible is true if either exists, while ShortCutAndHelpersToolTip also requires the
 * shortcut-and-helpers tooltip setting from the database settings. OpenSlideShowCommand opens a
 * modal slide show dialog with the attached slides and does nothing when none is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.File.IO.Settings;
using Common.InversionOfControl.Base;
using Common.ViewModels.Base;
using Common.ViewModels.Pages;

namespace Common.Styles.Card
{
    public sealed class IconCard : UserControl
    {

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(IconCard), null);

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Computed on every read and not a dependency property, so bindings get no notice when the
        /// setting, ToolTip or slide show changes.
        /// </summary>
        public bool ShortCutAndHelpersToolTip => Test();
        public bool PopUpVisible => ToolTip != null || SlideShowViewModel != null;

        /// <summary>
        /// A new RelayCommand is created each time this property is read.
        /// </summary>
        public ICommand OpenSlideShowCommand => new RelayCommand(OpenSlideShow);

        private void OpenSlideShow()
        {
            if (SlideShowViewModel != null)
            {
                IoC.UI.NewSlideShowDialog().AddSlides(SlideShowViewModel).ShowDialog();
            }
        }

        private bool Test()
        {
            // The setting is checked first, so turning it off hides the helpers even when a
            // tooltip or slide show is present.
            if (!IoC.Get<IDatabaseSettings>().GetSettings().ShortCutAndHelpersToolTip)
            {
                return false;
            }
            if (ToolTip != null)
            {
                return true;
            }
            if (SlideShowViewModel != null)
            {
                return true;
            }
            return false;
        }


        public static readonly DependencyProperty UniformCornerRadiusProperty =
                   DependencyProperty.Register("UniformCornerRadius", typeof(int), typeof(IconCard), null);

        public int UniformCornerRadius
        {
            get { return (int)GetValue(UniformCornerRadiusProperty); }
            set { SetValue(UniformCornerRadiusProperty, value); }
        }

        /// <summary>
        /// Icon binds two-way by default, so a binding can receive values written to it from the
        /// control side.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(IconCard), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty =
        DependencyProperty.Register("HorizontalHeaderAlignment", typeof(HorizontalAlignment), typeof(IconCard), new PropertyMetadata(HorizontalAlignment.Left));

        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty); }
            set { SetValue(HorizontalHeaderAlignmentProperty, value); }
        }

        /// <summary>
        /// nameof keeps the registered name equal to the wrapper property's name.
        /// </summary>
        public static readonly DependencyProperty SlideShowViewModelProperty =
                    DependencyProperty.Register(nameof(SlideShowViewModel), typeof(SlideShowViewModel), typeof(IconCard), null);

        public SlideShowViewModel SlideShowViewModel
        {
            get => (SlideShowViewModel)GetValue(SlideShowViewModelProperty);
            set => SetValue(SlideShowViewModelProperty, value);
        }
    }
}
