/*
 * Holds a text with a font size, a weight and an alignment for an input. The size starts at None
 * and the alignment at Unknown. The weight starts at its enum's default value because its field
 * has no initializer. Each setter skips equal values and raises PropertyChanged only for the
 * property it changed.
 */
using Common.Enum;

namespace Common.ViewModels.Text
{
	public sealed class TextViewModel : InputViewModel
	{
		private FontSize fontSize = FontSize.None;
		private FontWeightEnum fontWeight;
		private TextAlignmentEnum textAlignment = TextAlignmentEnum.Unknown;
		private string text;

		public FontSize FontSize
		{
			get => fontSize;
			set
			{
				if (fontSize == value)
				{
					return;
				}

				fontSize = value;

				OnPropertyChanged(nameof(FontSize));
			}
		}

		public FontWeightEnum FontWeight
		{
			get => fontWeight;
			set
			{
				if (fontWeight == value)
				{
					return;
				}

				fontWeight = value;

				OnPropertyChanged(nameof(FontWeight));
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
