/*
 * Gives one of three localized tool tip texts for a nullable boolean, with separate texts for
 * null, true and false from ToolTipsLanguage.
 */
using System;

using System.Globalization;
using Common.Language.ToolTips;

namespace Common.ValueConverters
{
    public sealed class NullBooleanToToolTip : BaseValueConverter<NullBooleanToToolTip>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A new ToolTipsLanguage is created on every conversion, so each call reads its texts
            // from a new instance.
            var language = new ToolTipsLanguage();
            if (value == null)
            {
                return language.NullBooleanToolTipNull;
            }

            if ((bool) value)
            {
                return language.NullBooleanToolTipTrue;
            }

            return language.NullBooleanToolTipFalse;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
