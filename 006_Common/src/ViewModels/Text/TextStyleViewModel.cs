/*
 * Holds a text with a style and an alignment for an input. The style starts at Default and the
 * alignment at Unknown until set. Each setter returns early on an equal value and otherwise raises
 * PropertyChanged for that property alone.
 */
using Common.Enum;

namespace Common.ViewModels.Text
{
	public sealed class TextStyleViewModel : InputViewModel
	{
		private TextStylesEnum style = TextStylesEnum.Default;
		private TextAlignmentEnum textAlignment = TextAlignmentEnum.Unknown;
		private string text;

		public TextStylesEnum Style
		{
			get => style;
			set
			{
				if (style == value)
				{
					return;
				}

				style = value;

				OnPropertyChanged(nameof(Style));
			}
		}

		public TextAlignmentEnum TextAlignment
		{
			get => textAlignment;
			set
			{
				if (textAlignment == value)
				{
					return;
				}

				textAlignment = value;

				OnPropertyChanged(nameof(TextAlignment));
			}
		}

		public string Text
		{
			get => text;
			set
			{
				// string.Equals compares ordinally, so a change in letter case alone triggers a
				// notification.
				if (string.Equals(text, value))
				{
					return;
				}

				text = value;

				OnPropertyChanged(nameof(Text));
			}
		}
	}
}
