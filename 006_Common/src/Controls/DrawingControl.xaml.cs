/*
 * Code-behind for a control whose constructor only loads its XAML layout.
 */
namespace Common.Controls
{
  public partial class DrawingControl
  {
    public DrawingControl()
    {
      InitializeComponent();
    }
  }
}
