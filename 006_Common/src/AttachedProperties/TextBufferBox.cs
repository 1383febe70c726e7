using System.Windows;
using System.Windows.Controls;
using Common.Interfaces.Document;

namespace Common.AttachedProperties
{
    public sealed class TextBufferBox
    {
        public static readonly DependencyProperty TextBufferProperty =
            DependencyProperty.RegisterAttached
            ("TextBuffer",
                typeof(ITextStringBuffer),
                typeof(TextBufferBox),
                new UIPropertyMetadata(null, PropertyChangedCallback)
            );

        /// <summary>
        /// Expects a TextBox target and a non-null ITextStringBuffer value, and keeps the two in
        /// sync in both directions.
        /// </summary>
        private static void PropertyChangedCallback(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs depPropChangedEvArgs)
        {
            TextBox textBox = (TextBox)dependencyObject;
            ITextStringBuffer textBuffer = (ITextStringBuffer)depPropChangedEvArgs.NewValue;

            // Prevents echo: text that arrives from the buffer must not be sent back into it.
            bool detectChanges = true;

            // Set before TextChanged is subscribed, so the initial text is not appended to the
            // buffer a second time.
            textBox.Text = textBuffer.GetCurrentValue();

            textBuffer.BufferAppendedHandler +=
                (sender, appendedText) =>
                {
                    detectChanges = false;
                    textBox.AppendText(appendedText);
                    detectChanges = true;
                };

            textBox.TextChanged +=
                (sender, args) =>
                {
                    if (detectChanges == false) return;

                    // Changes use TextBox offsets, which must match buffer positions for Append
                    // and Delete to land in the right place.
                    foreach (TextChange change in args.Changes)
                    {
                        if (change.AddedLength > 0)
                        {
                            string addedText = textBox.Text.Substring(change.Offset, change.AddedLength);

                            //Добавил каст, потому что не понятно как вызывать метод интерфейса не вызывая
                            //наответствующий Append из TextBox внутри TextStringBuffer
                            ((ITextStringBuilder<ITextStringBuffer>)textBuffer).Append(addedText, change.Offset);
                        }
                        else
                        {
                            // A change with no added text is treated as removing RemovedLength
                            // characters at Offset.
                            textBuffer.Delete(change.Offset, change.RemovedLength);
                        }
                    }
                };
        }

        public static void SetTextBuffer(UIElement element, bool value)
        {
            element.SetValue(TextBufferProperty, value);
        }

        public static ITextStringBuffer GetTextBuffer(UIElement element)
        {
            return (ITextStringBuffer)element.GetValue(TextBufferProperty);
        }
    }
}
