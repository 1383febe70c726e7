/*
 * Code-behind for a combo box user control whose items come from a bindable collection of
 * DescriptionFormulaComboBoxViewModel and whose selection is held as a System.Enum. The XAML binds
 * to these properties and to a hint string. The constructor only loads the markup.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Common.Extensions;
using Common.Geometry;
using Common.Models;
using log4net;
using Common.Services;
using Common.ViewModels.List;

namespace Common.Controls
{
  /// <summary>
  /// Interaction logic for DescriptionFormulaComboBox.xaml
  /// </summary>
  public partial class DescriptionFormulaComboBox : UserControl
  {
    /// <summary>
    /// Registered under the literal name "ItemSource" with empty metadata, so bindings to it are
    /// one-way unless a binding asks for two-way.
    /// </summary>
    private static readonly DependencyProperty ItemSourceProperty = DependencyProperty.Register(
      "ItemSource", typeof(ObservableCollection<DescriptionFormulaComboBoxViewModel>), typeof(DescriptionFormulaComboBox), new PropertyMetadata());

    public ObservableCollection<DescriptionFormulaComboBoxViewModel> ItemSource
    {
      get => (ObservableCollection<DescriptionFormulaComboBoxViewModel>)GetValue(ItemSourceProperty);
      set => SetValue(ItemSourceProperty, value);
    }

    /// <summary>
    /// Two-way by default, so a plain binding on SelectedValue writes the user's choice back to its
    /// source.
    /// </summary>
    private static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register(
      nameof(SelectedValue), typeof(System.Enum), typeof(DescriptionFormulaComboBox), new FrameworkPropertyMetadata {BindsTwoWayByDefault = true});

    public System.Enum SelectedValue
    {
      get => (System.Enum)GetValue(SelectedValueProperty);
      set => SetValue(SelectedValueProperty, value);
    }

    /// <summary>
    /// No metadata is given, so the hint defaults to null.
    /// </summary>
    private static readonly DependencyProperty HintProperty = DependencyProperty.Register(
      nameof(Hint), typeof(string), typeof(DescriptionFormulaComboBox));

    public String Hint
    {
      get => (String)GetValue(HintProperty);
      set => SetValue(HintProperty, value);
    }

    public DescriptionFormulaComboBox()
    {
      InitializeComponent();
    }
  }
}
