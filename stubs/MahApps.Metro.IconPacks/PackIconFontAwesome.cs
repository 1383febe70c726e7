// Stand-in for MahApps.Metro.IconPacks, which no registry here serves: the icon control the XAML
// places (xmlns "http://metro.mahapps.com/winfx/xaml/iconpacks"). It holds its Kind and draws no
// glyph, since the icon font is not here.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/iconpacks", "MahApps.Metro.IconPacks")]

namespace MahApps.Metro.IconPacks
{
    public class PackIconFontAwesome : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(PackIconFontAwesomeKind), typeof(PackIconFontAwesome),
                new PropertyMetadata(PackIconFontAwesomeKind.None));

        public PackIconFontAwesomeKind Kind
        {
            get => (PackIconFontAwesomeKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}
