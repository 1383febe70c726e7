/*
 * Message box view model whose only state is the message builder. Assigning another builder raises
 * a change notice, while appending to the current one raises none here.
 */
using Common.Implementations.Document;

namespace Common.ViewModels.Dialogs.MessageBox
{
    public class MessageBoxDialogViewModel : BaseDialogViewModel
    {
        private TextStringStringBuilder messageStringBuilder = new TextStringStringBuilder();

        public TextStringStringBuilder MessageStringBuilder
        {
            get => messageStringBuilder;
            set
            {
                if (Equals(messageStringBuilder, value))
                    return;
                messageStringBuilder = value;
                OnPropertyChanged();
            }
        }
    }
}
