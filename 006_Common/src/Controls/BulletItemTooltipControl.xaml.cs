/*
 * Code-behind for a tooltip control that shows a list of strings as bullet items. Both properties
 * bind two-way by default, and FontSizeBulletText has no default of its own, so it starts at 0.0
 * until something sets it.
 */
using System.Windows;

namespace Common.Controls
{
  public partial class BulletItemTooltipControl
  {
    /// <summary>
    /// Holds the list of bullet lines, registered on the WPF property system so XAML can bind to
    /// it.
    /// </summary>
    public static readonly DependencyProperty BulletTextProperty = DependencyProperty.Register(
      nameof(BulletText), typeof(System.Collections.Generic.List<string>), typeof(BulletItemTooltipControl), new FrameworkPropertyMetadata
      {
        BindsTwoWayByDefault = true
      });

    public System.Collections.Generic.List<string> BulletText
    {
      get => (System.Collections.Generic.List<string>)GetValue(BulletTextProperty);
      set => SetValue(BulletTextProperty, value);
    }

    public static readonly DependencyProperty FontSizeBulletTextProperty = DependencyProperty.Register(
      nameof(FontSizeBulletText), typeof(double), typeof(BulletItemTooltipControl), new FrameworkPropertyMetadata
      {
        BindsTwoWayByDefault = true
      });

    public double FontSizeBulletText
    {
      get => (double)GetValue(FontSizeBulletTextProperty);
      set => SetValue(FontSizeBulletTextProperty, value);
    }

    public BulletItemTooltipControl()
    {
      InitializeComponent();
    }
  }
}
