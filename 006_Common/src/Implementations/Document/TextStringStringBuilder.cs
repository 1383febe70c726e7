namespace Common.Implementations.Document
{
    using System.Text;
    using Common.ExtensionMethods;
    using Common.Interfaces.Document;
    using Common.ViewModels.Base;

    /// <summary>
    /// The message text of a dialog, built step by step. Every change raises PropertyChanged for
    /// Text, so a view bound to Text follows the message while the work goes on. With the ellipsis
    /// on, "..." stands after the text; positions given to Delete count in the text without it.
    /// </summary>
    public class TextStringStringBuilder : BaseViewModel, ITextStringBuilder<TextStringStringBuilder>
    {
        private const string Ellipsis = "...";

        private readonly StringBuilder builder = new StringBuilder();

        private bool ellipsisAtEnd;

        public string Text => GetCurrentValue();

        public TextStringStringBuilder Clear()
        {
            builder.Clear();
            return Changed();
        }

        public TextStringStringBuilder Delete(int startIndex, int length)
        {
            builder.Remove(startIndex, length);
            return Changed();
        }

        public TextStringStringBuilder AppendLine()
        {
            builder.AppendLine();
            return Changed();
        }

        public TextStringStringBuilder AppendLine(string content)
        {
            builder.AppendLine(content);
            return Changed();
        }

        public TextStringStringBuilder AppendLine(StringBuilder content)
        {
            builder.Append(content).AppendLine();
            return Changed();
        }

        public TextStringStringBuilder Append(string content)
        {
            builder.Append(content);
            return Changed();
        }

        public TextStringStringBuilder Append(StringBuilder content)
        {
            builder.Append(content);
            return Changed();
        }

        public TextStringStringBuilder Append(string content, int index)
        {
            builder.Insert(index, content);
            return Changed();
        }

        public TextStringStringBuilder Append(StringBuilder content, int index)
        {
            builder.Insert(index, content.ToString());
            return Changed();
        }

        public TextStringStringBuilder IsEllipsisAtEnd(bool isEllipsisAtEnd)
        {
            ellipsisAtEnd = isEllipsisAtEnd;
            return Changed();
        }

        public TextStringStringBuilder RemoveLastLine()
        {
            builder.RemoveLastLine();
            return Changed();
        }

        public TextStringStringBuilder RemoveLastNonEmptyLine()
        {
            builder.RemoveLastNonEmptyLine();
            return Changed();
        }

        public string GetCurrentValue()
        {
            return ellipsisAtEnd ? builder + Ellipsis : builder.ToString();
        }

        /// <summary>
        /// Tells the bound views to read the text again (the progress box calls it while it polls).
        /// </summary>
        public void Update()
        {
            OnPropertyChanged(nameof(Text));
        }

        public override string ToString()
        {
            return GetCurrentValue();
        }

        private TextStringStringBuilder Changed()
        {
            OnPropertyChanged(nameof(Text));
            return this;
        }
    }
}
