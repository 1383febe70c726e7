/*
 * Leaf node for a single element. It is labelled with the element's mark, exposes the element's
 * type and GUID from the wrapped data, and carries a status brush that a view can bind to.
 */
using System;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;
using PribeDex.Eyeshot.Element;
using System.Windows.Media;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class ElementDataViewModel : BaseDataViewModel, IElementViewPort
	{
		public ElementDataViewModel(ElementData elementElementData, BaseDataViewModel parent) : base(parent, elementElementData.ElementMark, NodeType.ElementId)
		{
			ElementData = elementElementData;
		}

		public Domain.DataTransferObject.Enums.ElementType ElementType => ElementData.ElementType;

		private SolidColorBrush statusColor;

        public SolidColorBrush StatusColor
        {
            get => statusColor;
            set
            {
                // Skips the change notification when the brush is unchanged, so setting null twice
                // raises nothing.
                if (Equals(statusColor, value))
                {
                    return;
                }

                statusColor = value;
                OnPropertyChanged(nameof(StatusColor));
            }
        }

		public ElementData ElementData { get; }

	    /// <summary>
	    /// Key under which ProjectRootViewModel indexes this leaf in its dictionaries.
	    /// </summary>
	    public Guid ElementGuid => ElementData.ElementGuid;

        /// <summary>
        /// Builds a new brush from the color, or clears StatusColor when color is null.
        /// </summary>
        public void SetColorAndDescription(Color? color)
        {
            StatusColor = color.HasValue ? new SolidColorBrush(color.Value) : null;
        }
    }
}
