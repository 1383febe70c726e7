/*
 * Code-behind for a control that lays out a list of strings as bullet items. Its two properties
 * bind two-way by default, and the font size starts at 14.0 unless a binding or setter changes it.
 */
using System.Windows;

namespace Common.Controls
{
  public partial class BulletedItemControl
  {
    public static readonly DependencyProperty BulletTextProperty = DependencyProperty.Register(
      nameof(BulletText), typeof(System.Collections.Generic.List<string>), typeof(BulletedItemControl), new FrameworkPropertyMetadata
      {
        BindsTwoWayByDefault = true
      });

    public System.Collections.Generic.List<string> BulletText
    {
      get => (System.Collections.Generic.List<string>)GetValue(BulletTextProperty);
      set => SetValue(BulletTextProperty, value);
    }

    /// <summary>
    /// The 14.0 default here is the difference from BulletItemTooltipControl, whose font size is
    /// left at the type default of 0.0.
    /// </summary>
    public static readonly DependencyProperty FontSizeBulletTextProperty = DependencyProperty.Register(
      nameof(FontSizeBulletText), typeof(double), typeof(BulletedItemControl), new FrameworkPropertyMetadata(14.0)
      {
        BindsTwoWayByDefault = true
      });

    public double FontSizeBulletText
    {
      get => (double)GetValue(FontSizeBulletTextProperty);
      set => SetValue(FontSizeBulletTextProperty, value);
    }

    public BulletedItemControl()
    {
      InitializeComponent();
    }
  }
}
