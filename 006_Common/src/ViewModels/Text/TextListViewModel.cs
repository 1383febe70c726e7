/*
 * Holds an observable list of InputViewModel items together with a maximum width and height for
 * showing them, so formula, image and other input items can be bound as one list. Replacing Items
 * notifies only when a different collection instance is assigned. Adding or removing items is
 * reported by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using Common.ViewModels.Base;

namespace Common.ViewModels.Text
{
    public sealed class TextListViewModel : BaseViewModel
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets <see cref="maxWidth"/>
        /// </summary>
        public int MaxWidth
        {
            get => maxWidth;
            set
            {
                if (maxWidth == value)
                    return;

                maxWidth = value;

                OnPropertyChanged(nameof(MaxWidth));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="maxHeight"/>
        /// </summary>
        public int MaxHeight
        {
            get => maxHeight;
            set
            {
                if (maxHeight == value)
                    return;

                maxHeight = value;

                OnPropertyChanged(nameof(MaxHeight));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="items"/>
        /// </summary>
        public ObservableCollection<InputViewModel> Items
        {
            get => items;
            set
            {
                // Reassigning the same collection instance is ignored even if its contents changed
                // in the meantime.
                if (Equals(items, value))
                    return;

                items = value;

                OnPropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// Default limits are 200 wide and 500 tall until a binding or caller changes them.
        /// </summary>
        private int maxWidth = 200;

        private int maxHeight = 500;

        /// <summary>
        /// Starts as an empty collection rather than null, so callers can add items right away
        /// without assigning Items first.
        /// </summary>
        private ObservableCollection<InputViewModel> items = new ObservableCollection<InputViewModel>();

        #endregion
    }
}
