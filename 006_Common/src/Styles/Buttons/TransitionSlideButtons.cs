/*
 * A Button with two bool dependency properties, both true by default, that say whether its go-back
 * and go-forward keys are visible. The class adds no logic beyond storing these values.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.Styles.Buttons
{
    public sealed class TransitionSlideButtons : Button
    {
        /// <summary>
        /// The registered name must match the wrapper property name for XAML bindings to find it.
        /// </summary>
        private static readonly DependencyProperty IsGoBackKeyVisibleProperty =
           DependencyProperty.Register("IsGoBackKeyVisible", typeof(bool), typeof(TransitionSlideButtons), new UIPropertyMetadata(true));

        public bool IsGoBackKeyVisible
        {
            get { return (bool)GetValue(IsGoBackKeyVisibleProperty); }
            set { SetValue(IsGoBackKeyVisibleProperty, value); }
        }

        private static readonly DependencyProperty IsGoForwardKeyVisibleProperty =
          DependencyProperty.Register("IsGoForwardKeyVisible", typeof(bool), typeof(TransitionSlideButtons), new UIPropertyMetadata(true));

        public bool IsGoForwardKeyVisible
        {
            get { return (bool)GetValue(IsGoForwardKeyVisibleProperty); }
            set { SetValue(IsGoForwardKeyVisibleProperty, value); }
        }

    }
}
