/*
 * Holds a drawing's content size, margin and node collection, and keeps the outer container size
 * in step with them. Whenever Width, Height or Margin changes, ContainerWidth and ContainerHeight
 * are recomputed as the content size plus the margin on both sides. The container values have
 * private setters, so these three setters are the only way they change.
 */
using Common.ExtensionMethods;
using Common.ViewModels.Base;

namespace Common.ViewModels.Drawing
{
    public sealed class DrawingViewModel : BaseViewModel
    {
        private int width;
        public int Margin
        {
            get => margin;
            set
            {
                if (margin == value)
                    return;

                margin = value;
                OnPropertyChanged();
                // The margin counts on both sides, so Width 100 with Margin 10 gives
                // ContainerWidth 120; both container values are refreshed because the margin
                // affects each axis.
                ContainerHeight = Height + margin * 2;
                ContainerWidth = Width + margin * 2;
            }
        }

        public int Width
        {
            get => width;
            set
            {
                if (width == value)
                    return;

                width = value;
                OnPropertyChanged();
                // Only the width axis depends on Width, so ContainerHeight is left alone here.
                ContainerWidth = width + Margin * 2;
            }
        }

        private int height;
        public int Height
        {
            get => height;
            set
            {
                if (height == value)
                    return;

                height = value;
                OnPropertyChanged();
                ContainerHeight = height + Margin * 2;
            }
        }

        private int containerWidth;
        public int ContainerWidth
        {
            get => containerWidth;
            private set
            {
                if (containerWidth == value)
                    return;

                containerWidth = value;
                OnPropertyChanged();
            }
        }

        private int containerHeight;
        public int ContainerHeight
        {
            get => containerHeight;
            private set
            {
                if (containerHeight == value)
                    return;

                containerHeight = value;
                OnPropertyChanged();
            }
        }

        private int margin;

        private ObservableRangeCollection<NodeViewModel> _nodes = new ObservableRangeCollection<NodeViewModel>();
        public ObservableRangeCollection<NodeViewModel> Nodes
        {
            get => _nodes;
            // Only replacing the whole collection goes through this setter; items added to or
            // removed from it are not reported by this property.
            set
            {
                if (Equals(_nodes, value))
                    return;

                _nodes = value;
                OnPropertyChanged();
            }
        }
    }
}
