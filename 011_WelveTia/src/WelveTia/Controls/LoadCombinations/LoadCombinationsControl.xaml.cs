namespace WelveTia.Controls.LoadCombinations;

/// <summary>
/// Interaction logic for LoadCombinationsControl.xaml
/// </summary>
public partial class LoadCombinationsControl
{
    /// <summary>
    /// No DataContext is set here, so it is inherited from the parent.
    /// </summary>
    public LoadCombinationsControl()
    {
        InitializeComponent();
    }
}
