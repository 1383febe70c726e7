/*
 * Builds a combo box option that opens a nested group of options. It wraps a
 * CanvasComboBoxOptionBuilder created for the parent's combo box and drop-down, and forwards
 * references and text layers to it. Length and TextWidth are reported across the nested Options as
 * well as the option itself. Create hands the accumulated action to the wrapped option as a
 * sub-header action before creating it, and Build returns the parent builder to continue the
 * chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;

namespace FluentPDF.Canvas.Content.ComboBox.SubHeader
{
    internal class ComboBoxSubHeaderOpenBuilder : IComboBoxOptionBuilder<IComboBoxSubHeaderOpenBuilder>, IComboBoxOption
    {
        private readonly CanvasComboBoxOptionBuilder option;
        private readonly ComboBoxSubHeaderBuilder comboBoxSubHeaderBuilder;
        private readonly FluentPDF.Action.Action<IComboBoxOptionBuilder<IComboBoxSubHeaderOpenBuilder>> actionObject;

        public List<IComboBoxOption> Options { get; } = new List<IComboBoxOption>();

        public ComboBoxSubHeaderOpenBuilder(ComboBoxSubHeaderBuilder comboBoxSubHeaderBuilder, string value)
        {
            this.comboBoxSubHeaderBuilder = comboBoxSubHeaderBuilder;
            option = new CanvasComboBoxOptionBuilder(comboBoxSubHeaderBuilder.CanvasComboBoxBuilder, value);
            option.SetDropDown(comboBoxSubHeaderBuilder.DropDownCreator);
            actionObject = new FluentPDF.Action.Action<IComboBoxOptionBuilder<IComboBoxSubHeaderOpenBuilder>>(this, comboBoxSubHeaderBuilder.CanvasComboBoxBuilder.PdfBuilder);
            // The Guid is the wrapped option's, so both identify the same entry.
            Guid = option.Guid;
        }

        public Guid Guid { get; }

        public int Length()
        {
            // Prepend(0) keeps Max from throwing on an empty list. With three nested options whose
            // lengths are 1, 5 and 0, Length returns max(3, 5) = 5; with no nested options it
            // returns 0.
            var innerLength = Options.Select(comboBoxOption => comboBoxOption.Length()).Prepend(0).Max();
            return Math.Max(Options.Count, innerLength);
        }

        public IAction<IComboBoxOptionBuilder<IComboBoxSubHeaderOpenBuilder>> Action => actionObject;
        public IComboBoxOptionBuilder<IComboBoxSubHeaderOpenBuilder> SetAsDefault()
        {
            option.SetAsDefault();
            return this;
        }

        public void Create()
        {
            // The action collected through Action is passed on before the wrapped option is
            // created.
            option.AddSubHeaderAction(actionObject);
            option.Create();
        }

        public void CreateAction()
        {
        }

        public double TextWidth()
        {
            var value = option.TextWidth();
            // The option's own text width is prepended, so without nested options the result is
            // just the wrapped option's width.
            return Options.Select(comboBoxOption => comboBoxOption.TextWidth()).Prepend(value).Max();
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

        public IEnumerable<string> GetTextLayerNames()
        {
            return option.GetTextLayerNames();
        }

        public string GetLastReference()
        {
            return option.GetLastReference();
        }

        public void ScaleEverything(double scalingFactor)
        {
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
        }

        public void ScaleCanvasObject()
        {
        }

        public IComboBoxSubHeaderOpenBuilder Build()
        {
            return comboBoxSubHeaderBuilder;
        }
    }
}
