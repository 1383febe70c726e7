namespace WelveTia.Controls.LoadCombinations
{
    /// <summary>
    /// Interaction logic for LoadCombinationTypesControl.xaml
    /// </summary>
    public partial class LoadCombinationTypesControl
    {
        /// <summary>
        /// No DataContext is set here, so it is inherited from the parent.
        /// </summary>
        public LoadCombinationTypesControl()
        {
            InitializeComponent();
        }
    }
}
