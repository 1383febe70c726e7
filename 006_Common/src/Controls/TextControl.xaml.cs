using System.Windows.Controls;

namespace Common.Controls;

/// <summary>
/// Interaction logic for TextControl.xaml
/// </summary>
public partial class TextControl : UserControl { public TextControl() { InitializeComponent(); } }
