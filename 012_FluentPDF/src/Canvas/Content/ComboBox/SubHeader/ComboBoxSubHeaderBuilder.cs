/*
 * Models a combo box entry that opens its own nested list of options. It pairs a normal option
 * row, which shares this entry's Guid, with a DropDownCreator for the nested list. AddOption fills
 * the list through the fluent interface, and Create draws the row on the parent's page and then
 * the nested list. Size queries take the larger of the row and its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Canvas.Content.ComboBox.SubHeader
{
    internal class ComboBoxSubHeaderBuilder : IComboBoxSubHeaderOpenBuilder, IComboBoxAddOptionBuilder<IComboBoxSubHeaderOpenBuilder>,
        IComboBoxOption, IScaleCanvasObjects
    {
        internal readonly CanvasComboBoxBuilder CanvasComboBoxBuilder;

        public List<IComboBoxOption> Options { get; } = new List<IComboBoxOption>();

        /// <summary>
        /// Gets the same Options list, so options added after construction are drawn by it.
        /// </summary>
        internal readonly DropDownCreator DropDownCreator;
        
        /// <summary>
        /// Given to DropDownCreator and completed in Create, so the row's click also turns on this
        /// entry's own open layer.
        /// </summary>
        private readonly FluentPDF.Action.Action<IPdfBuilder>
            actionObject;
        
        private readonly CanvasComboBoxOptionBuilder option;

        public ComboBoxSubHeaderBuilder(CanvasComboBoxBuilder canvasComboBoxBuilder, string subHeaderName)
        {
            CanvasComboBoxBuilder = canvasComboBoxBuilder;
            actionObject = new FluentPDF.Action.Action<IPdfBuilder>(
                canvasComboBoxBuilder.PdfBuilder,
                canvasComboBoxBuilder.PdfBuilder);
            option = new CanvasComboBoxOptionBuilder(CanvasComboBoxBuilder, subHeaderName);
            Guid = option.Guid;
            DropDownCreator = new DropDownCreator(CanvasComboBoxBuilder, actionObject, Options, subHeaderName);
        }

        /// <summary>
        /// Copied from the wrapped option so that lookups by Guid, such as GetOptionIndex, find
        /// this entry.
        /// </summary>
        public Guid Guid { get; }

        /// <summary>
        /// Returns the larger of the child count and the longest child length. It is 0 when there
        /// are no children.
        /// </summary>
        public int Length()
        {
            var numberColumn = 0;
            foreach (var guidContent in Options)
            {
                numberColumn = Math.Max(numberColumn, guidContent.Length());
            }

            return Math.Max(Options.Count, numberColumn);
        }

        public IComboBoxOptionBuilder<IComboBoxSubHeaderOpenBuilder> AddOption(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new ArgumentException("ComboBox Option cannot be null or empty");
            }

            var comboBoxOptionBuilder = new ComboBoxSubHeaderOpenBuilder(this, value);
            Options.Add(comboBoxOptionBuilder);
            return comboBoxOptionBuilder;
        }

        public IComboBoxBuilder BuildSubHeader()
        {
            return CanvasComboBoxBuilder;
        }

        /// <summary>
        /// The wrapped option is linked to the main drop-down before its corners are read. The
        /// action object then gets this list's open layer before the DropDownCreator builds the
        /// click action that uses it. The page layer comes from the main drop-down, so the row
        /// appears on the right parent page. The final rectangle is unpainted and only records the
        /// option's reference at the row's bounds.
        /// </summary>
        public void Create()
        {
            option.SetDropDown(CanvasComboBoxBuilder.GetDropDownBuilder());
            actionObject.SetOcgState().AddOnLayers(DropDownCreator.OpenLayerName);
            var leftBottomCorner = option.LeftLowerCorner();
            var rightTopCorner = option.RightTopCorner();
            DropDownCreator.SetBox(option);
            option.TextLayer();
            var layer = CanvasComboBoxBuilder.GetDropDownBuilder().GetDropDownLayer(this);
            DropDownCreator.SubHeader(layer);
            var reference = option.GetReference();
            CanvasComboBoxBuilder.PdfBuilder.ContinueCanvas()
                .AddShape()
                .MoveTo(leftBottomCorner.X, rightTopCorner.Y)
                .LineTo(rightTopCorner.X, rightTopCorner.Y)
                .LineTo(rightTopCorner.X, leftBottomCorner.Y)
                .LineTo(leftBottomCorner.X, leftBottomCorner.Y)
                .Close()
                .Set()
                .SetBuildReference(reference)
                .Build();
        }

        public double TextWidth()
        {
            var subHeaderWidth = option.TextWidth();
            // Widest text among this entry's own label and its children. With no children it is
            // the label's width.
            return Options.Select(comboBoxOption => comboBoxOption.TextWidth()).Prepend(subHeaderWidth).Max();
        }

        public void CreateAction()
        {
            option.CreateAction();
        }

        public string GetPreviouslyReference()
        {
            return option.GetPreviouslyReference();
        }

        public string GetReference()
        {
            return option.GetReference();
        }

        public string GetTextLayer()
        {
            return option.GetTextLayer();
        }

        /// <summary>
        /// Lists only the children's text layers, not this entry's own.
        /// </summary>
        public IEnumerable<string> GetTextLayerNames()
        {
            return new List<string>(
                Options.Select(x => x.GetTextLayer()));
        }

        public string GetLastReference()
        {
            return option.GetLastReference();
        }

        public void ScaleEverything(double scalingFactor)
        {
            DropDownCreator.ScaleEverything(scalingFactor);
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            ScaleEverything(scalingFactor);
        }

        public void ScaleCanvasObject()
        {
        }
    }
}
