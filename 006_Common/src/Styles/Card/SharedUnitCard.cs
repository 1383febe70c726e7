/*
 * A user control with three dependency properties: a header, a unit string and a corner radius. It
 * has no behavior of its own. Null metadata gives each property its type default, so Header and
 * Unit start as null and UniformCornerRadius starts at 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.Styles.Card
{
    public sealed class SharedUnitCard : UserControl
    {
        public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register("Header", typeof(string), typeof(SharedUnitCard), null);

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }


        public static readonly DependencyProperty UniformCornerRadiusProperty =
                  DependencyProperty.Register("UniformCornerRadius", typeof(int), typeof(SharedUnitCard), null);

        public int UniformCornerRadius
        {
            get { return (int)GetValue(UniformCornerRadiusProperty); }
            set { SetValue(UniformCornerRadiusProperty, value); }
        }

        /// <summary>
        /// Unit is stored as plain text; the control neither parses nor checks it.
        /// </summary>
        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register("Unit", typeof(string), typeof(SharedUnitCard), null);

        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

       
    }
}
