/*
 * Attached property that keeps a TextBox and an ITextStringBuffer in step. Appends made to the
 * buffer are appended to the box, and the user's edits in the box are replayed on the buffer as
 * deletes and inserts at the same offsets. The closures subscribed here are never unsubscribed in
 * this code; a token per assignment decides which ones still act.
 */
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

        // Marks the most recent attachment so handlers from earlier buffers stay inactive.
        private static readonly DependencyProperty AttachmentProperty =
            DependencyProperty.RegisterAttached("TextBufferAttachment", typeof(object), typeof(TextBufferBox));

        /// <summary>
        /// Expects a TextBox target and keeps it in sync with the ITextStringBuffer value in both
        /// directions. A null value only detaches the earlier buffer.
        /// </summary>
        private static void PropertyChangedCallback(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs depPropChangedEvArgs)
        {
            TextBox textBox = (TextBox)dependencyObject;
            ITextStringBuffer textBuffer = (ITextStringBuffer)depPropChangedEvArgs.NewValue;
            // Each assignment creates its own token, captured by both closures below. The
            // comparison is by reference, so only the newest assignment's closures match.
            object attachment = new object();
            textBox.SetValue(AttachmentProperty, attachment);
            if (textBuffer == null) return;

            // Shared by both closures. It is false only while a buffer append is written into the
            // box, so the TextChanged this raises is not written back into the buffer.
            bool detectChanges = true;

            // This initial load raises TextChanged before the handler below is subscribed, so the
            // loaded text is not pushed back into the buffer.
            textBox.Text = textBuffer.GetCurrentValue();

            textBuffer.BufferAppendedHandler +=
                (sender, appendedText) =>
                {
                    if (textBox.GetValue(AttachmentProperty) != attachment) return;
                    detectChanges = false;
                    textBox.AppendText(appendedText);
                    detectChanges = true;
                };

            textBox.TextChanged +=
                (sender, args) =>
                {
                    if (detectChanges == false || textBox.GetValue(AttachmentProperty) != attachment) return;

                    foreach (TextChange change in args.Changes)
                    {
                        if (change.AddedLength > 0)
                        {
                            // A replacement, such as typing over a selection, is split into a
                            // delete of the removed span followed by an insert at the same offset.
                            if (change.RemovedLength > 0) textBuffer.Delete(change.Offset, change.RemovedLength);
                            // TextChange carries only offsets and lengths, so the inserted
                            // characters are read from the box's new text. For example, Offset 3
                            // and AddedLength 2 take characters 3 and 4.
                            string addedText = textBox.Text.Substring(change.Offset, change.AddedLength);

                            //Добавил каст, потому что не понятно как вызывать метод интерфейса не вызывая
                            //наответствующий Append из TextBox внутри TextStringBuffer
                            ((ITextStringBuilder<ITextStringBuffer>)textBuffer).Append(addedText, change.Offset);
                        }
                        else
                        {
                            // Nothing was added, so only the removed span is deleted.
                            textBuffer.Delete(change.Offset, change.RemovedLength);
                        }
                    }
                };
        }

        public static void SetTextBuffer(UIElement element, ITextStringBuffer value)
        {
            element.SetValue(TextBufferProperty, value);
        }

        public static ITextStringBuffer GetTextBuffer(UIElement element)
        {
            return (ITextStringBuffer)element.GetValue(TextBufferProperty);
        }
    }
}
