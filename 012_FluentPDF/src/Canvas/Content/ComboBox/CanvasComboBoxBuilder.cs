/*
 * Builds a drop-down combo box on a canvas through a chain of fluent calls, then lays it out in
 * Create. Construct must run first, because it sets the anchor point and the PDF builder. Header
 * must come before AddOption, because Header creates the DropDownCreator that each new option
 * receives. Every rectangle is derived from the anchor, the alignment offset, the width and the
 * drop-down row height, and the geometry methods call SetWidth first so that a width measured from
 * text is ready. Create settles the row limits and the default selection, builds the hidden open
 * layer, hands the header rectangle to the drop-down and lets it create the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Style;
using JetBrains.Annotations;

namespace FluentPDF.Canvas.Content.ComboBox
{
    /// <summary>
    /// One instance serves as several step interfaces of the fluent chain, so each step method
    /// returns this object under a narrower interface.
    /// </summary>
    internal sealed class CanvasComboBoxBuilder :
        CanvasObjectBuilder<IComboBoxBuilder>, IInsertionPointBuilder<IComboBoxDirectionBuilder>, IComboBoxDirectionBuilder, SubHeader.IComboBoxHeaderBuilder,
        IComboBoxBuilder
    {
        /// <summary>
        /// Holds options and sub-headers in insertion order. Header passes this list to the
        /// DropDownCreator, and Create picks the default selection from it.
        /// </summary>
        internal List<IComboBoxOption> Options { get; } = new List<IComboBoxOption>();
        internal IPdfBuilder PdfBuilder;
        private HorizontalAlignment horizontalAlignment = FluentPDF.Enum.HorizontalAlignment.Left;
        private VerticalAlignment verticalAlignment = FluentPDF.Enum.VerticalAlignment.Bottom;
        /// <summary>
        /// Guid.Empty means no option has been chosen, and Create then selects one. SetAsDefault on
        /// an option writes that option's Guid here.
        /// </summary>
        public Guid SelectedGuid { get; set; }
        public double ComboBoxWidth { get; private set; }
        /// <summary>
        /// Once true, SetWidth keeps ComboBoxWidth as given instead of measuring texts, and options
        /// shorten their text to fit that width.
        /// </summary>
        public bool WidthIsSet { get; private set; }
        public ComboBoxDirection ComboBoxDirection { get; private set; } = ComboBoxDirection.Down;
        /// <summary>
        /// Upper bound on the rows counted by LocationOptionCount; Create may lower it to the
        /// number of rows that fit below the header.
        /// </summary>
        internal int SetMaxNumberVisibleDropDownOption { get; private set; } = 5;
        /// <summary>
        /// -1 marks the minimum as unset. The setter clamps any value to at least 2, so the checks
        /// for 1 &lt; value tell a set value from the unset one.
        /// </summary>
        internal int SetMinNumberVisibleDropDownOption { get; private set; } = -1;
        private PointBuilder<IComboBoxDirectionBuilder> anchor;
        internal string HeaderText;
        private DropDownCreator dropDownCreator;

        public DropDownCreator GetDropDownBuilder()
        {
            return dropDownCreator;
        }

        public IComboBoxDirectionBuilder InsertionPoint(double x, double y)
        {
            // Needs Construct to have run, since anchor is only assigned there.
            anchor.InsertionPoint(x, y);
            return this;
        }

        public IRelativeToName<IComboBoxDirectionBuilder> InsertionPoint()
        {
            return anchor;
        }

        public override bool IsValid()
        {
            // A combo box counts as valid only when it has a non-empty header text.
            return !string.IsNullOrEmpty(HeaderText);
        }

        public IComboBoxBuilder VerticalAlignment(VerticalAlignment inputVerticalAlignment)
        {
            verticalAlignment = inputVerticalAlignment;
            return this;
        }

        public IComboBoxBuilder HorizontalAlignment(HorizontalAlignment inputHorizontalAlignment)
        {
            horizontalAlignment = inputHorizontalAlignment;
            return this;
        }

        public IComboBoxBuilder Width(double inputWidth)
        {
            ComboBoxWidth = inputWidth;
            WidthIsSet = true;
            return this;
        }

        public IComboBoxBuilder MaxNumberVisibleDropDownOption(int max)
        {
            SetMaxNumberVisibleDropDownOption = max;
            return this;
        }

        public IComboBoxBuilder MinimumNumberVisibleDropDownOption(int min)
        {
            // Values below 2, including zero and negatives, become 2; for example, 1 gives 2.
            SetMinNumberVisibleDropDownOption = Math.Max(min, 2);
            return this;
        }

        public CanvasComboBoxBuilder()
        {
        }

        public IComboBoxAddOptionBuilder<SubHeader.IComboBoxSubHeaderOpenBuilder> AddSubHeader(string value)
        {
            var subHeaderBuilder = new SubHeader.ComboBoxSubHeaderBuilder(this, value);
            Options.Add(subHeaderBuilder);
            return subHeaderBuilder;
        }

        public IComboBoxOptionBuilder<IComboBoxBuilder> AddOption(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("ComboBox Option cannot be null or empty");
            }

            var optionBuilder = new CanvasComboBoxOptionBuilder(this, value);
            // dropDownCreator stays null until Header has been called, so options added before
            // Header keep a null drop-down reference.
            optionBuilder.SetDropDown(dropDownCreator);
            Options.Add(optionBuilder);
            return optionBuilder;
        }

        public SubHeader.IComboBoxHeaderBuilder DropDown()
        {
            ComboBoxDirection = ComboBoxDirection.Down;
            return this;
        }

        public SubHeader.IComboBoxHeaderBuilder DropUp()
        {
            ComboBoxDirection = ComboBoxDirection.Up;
            return this;
        }

       
        public override IComboBoxBuilder SetBuildReference(string referenceName)
        {
            CanvasObject.BuildReference = referenceName;
            // Any earlier entry under the same name is removed first, because Dictionary.Add
            // throws on a duplicate key. The new entry resolves the name to the header rectangle.
            if (CanvasObject.CanvasBuilder.LocationObjects.ContainsKey(referenceName))
            {
                CanvasObject.CanvasBuilder.LocationObjects.Remove(referenceName);
            }

            CanvasObject.CanvasBuilder.LocationObjects.Add(referenceName,
                new ComboBoxOptionBuildReferenceBox(this));
            return Builder;
        }

        public IComboBoxBuilder Header(string headerText)
        {
            HeaderText = headerText;
            // Each call replaces the drop-down creator, so options added earlier keep the creator
            // they received.
            dropDownCreator = new DropDownCreator(this, null, Options, HeaderText);
            return this;
        }

        [NotNull]
        public PdfPoint LeftLowerOpenBoxAction()
        {
            // Gives the header row: the anchor plus the alignment offset, reaching one row height
            // down. GetOffset relies on Add and Subtract changing a point in place, so the copy
            // keeps this chain off the anchor's stored location.
            return anchor.GetLocation().DeepCopy()
                .Add(GetOffset())
                .Subtract(0, dropDownCreator.Height);
        }

        [NotNull]
        public PdfPoint RightTopOpenBoxAction()
        {
            // SetWidth runs first because a width measured from the texts is only computed there.
            SetWidth();
            return LeftLowerOpenBoxAction()
                .Add(ComboBoxWidth, dropDownCreator.Height);
        }
        private int LocationOptionCount()
        {
            // Counts rows as the largest nested Length of any option or the number of options,
            // capped by the maximum, plus one row. With three plain options each Length is 0, so
            // max(0, 3) = 3 and min(3, 5) + 1 = 4.
            var maxLength = 0;
            foreach (var option in Options)
            {
                maxLength = Math.Max(maxLength, option.Length());
            }

            maxLength = Math.Max(Options.Count, maxLength);

            var returnValue = Math.Min(maxLength, SetMaxNumberVisibleDropDownOption) + 1;
            if (1 < SetMinNumberVisibleDropDownOption) // This is set but not if SetMin == -1
            {
                // When any option has children and the minimum is below the option count, the
                // minimum is raised to count + 1 and stored, so later calls see it. With four
                // options including a sub-header and a minimum of 2, it becomes 5; with maxLength
                // 4 the result is min(5, 5) = 5.
                if (Options.Any(y => y.Options.Any()) && SetMinNumberVisibleDropDownOption < Options.Count)
                {
                    SetMinNumberVisibleDropDownOption = Options.Count + 1;
                }

                returnValue = Math.Min(maxLength + 1, SetMinNumberVisibleDropDownOption);
            }

            return returnValue;
        }

        public override PdfPoint LeftLowerCorner()
        {
            SetWidth();
            var topCon = anchor.GetLocation().DeepCopy();
            // Dropping up, the bottom is the header row's bottom. Dropping down, the bottom lies
            // LocationOptionCount rows below the offset top. Either way the box is
            // LocationOptionCount rows tall, matching RightTopCorner.
            if (ComboBoxDirection == ComboBoxDirection.Up)
            {
                return topCon
                    .Add(GetOffset())
                    .Subtract(0, dropDownCreator.Height);
            }

            return topCon
                .Subtract(0, LocationOptionCount() * dropDownCreator.Height)
                .Add(GetOffset());
        }

        public override PdfPoint RightTopCorner()
        {
            SetWidth();
            var topCon = anchor.GetLocation().DeepCopy()
                .Add(GetOffset())
                .Add(ComboBoxWidth, 0);
            // Dropping down, the top edge is the header top. Dropping up, it rises by every row
            // except the one below the top.
            if (ComboBoxDirection == ComboBoxDirection.Down)
            {
                return topCon;
            }

            return topCon.Add(0, (LocationOptionCount() - 1) * dropDownCreator.Height);
        }

        public override void Create()
        {
            SetWidth();
            // With a minimum set, the limit follows the space between the header bottom and the
            // canvas's lower edge. A header bottom at 100, a canvas bottom at 40 and a row height
            // of 8 give floor(60 / 8) = 7 rows.
            if (1 < SetMinNumberVisibleDropDownOption) // This is set but not if SetMin == -1
            {
                var availableOptions =
                    Convert.ToInt32(Math.Floor(
                        (LeftLowerOpenBoxAction().Y -
                         CanvasObject.CanvasBuilder.LeftLowerCorner(true).Y) /
                        dropDownCreator.Height));
                // If the minimum is below the maximum, the maximum only shrinks to the free space.
                // Otherwise the free space replaces it, even when it is larger.
                if (SetMinNumberVisibleDropDownOption < SetMaxNumberVisibleDropDownOption)
                {
                    SetMaxNumberVisibleDropDownOption =
                        Math.Min(SetMaxNumberVisibleDropDownOption, availableOptions);
                }
                else
                {
                    SetMaxNumberVisibleDropDownOption = availableOptions;
                }
            }

            if (SelectedGuid == Guid.Empty)
            {
                // Without a default, top-level options with no children come first, then the
                // children of options that have them. First throws if both groups are empty.
                var tempList = Options.Where(x => x.Options.Count == 0);
                var temp2List = Options.Where(x => 0 < x.Options.Count).SelectMany(x => x.Options);
                var returnList = new List<IComboBoxOption>();
                returnList.AddRange(tempList);
                returnList.AddRange(temp2List);
                SelectedGuid = returnList.First().Guid;
            }

            // The open layer is built before the drop-down, whose option actions switch it off by
            // name.
            CreateOpenLayer();
            var boundingBox1 = new BoundingBox2D(LeftLowerOpenBoxAction(), RightTopOpenBoxAction());
            dropDownCreator.SetBox(boundingBox1);

            dropDownCreator.Create();
            CanvasObject.GetLayerService().CreatePdfLayerMemberships();
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            SetBuilder(this, canvasObject);
            PdfBuilder = canvasObject.PdfBuilder;
            anchor = new PointBuilder<IComboBoxDirectionBuilder>(this, CanvasObject);
            return this;
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.ComboBox;
        }

        /// <summary>
        /// The factor is applied to the width once here. ScaleEverythingExceptFontSize scales the
        /// same way, the font included, as the drop-down's row height and offsets follow its font.
        /// </summary>
        public override void ScaleEverything(double scalingFactor)
        {
            // When WidthIsSet is false, the next SetWidth call replaces this scaled width with a
            // fresh measurement from the texts.
            dropDownCreator.ScaleEverything(scalingFactor);
            ComboBoxWidth *= scalingFactor;
            foreach (var option in Options)
            {
                option.ScaleEverything(scalingFactor);
            }
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            ScaleEverything(scalingFactor);
        }
        
        private void SetWidth()
        {
            // An explicit Width always wins. Otherwise the width is the wider of the widest option
            // text and the header. Options.Max throws on an empty list.
            if (WidthIsSet)
            {
                return;
            }

            ComboBoxWidth = Options.Max(x => x.TextWidth());
            ComboBoxWidth = Math.Max(HeaderWidth(HeaderText), ComboBoxWidth);
        }

        public double HeaderWidth(string headerText)
        {
            var maxWidth = Convert.ToSingle(0);
            var split = new[]
            {
                Environment.NewLine,
                "\n"
            };
            foreach (var headerLine in headerText.Split(split, StringSplitOptions.None))
            {
                // Header lines are measured at half the drop-down font size, unlike option texts.
                // The widest line is padded by 1.5 times the font size and divided by
                // Conversion.PointToMillimeter. Both Environment.NewLine and a bare \n split
                // lines.
                maxWidth = Math.Max(maxWidth, Fonts.Regular.GetWidth(headerLine, GetDropDownBuilder().FontSize / 2));
            }

            maxWidth += GetDropDownBuilder().FontSize * 1.5f;
            return maxWidth / Conversion.PointToMillimeter;
        }

        private PdfPoint GetOffset()
        {
            // Moves the anchor to the box's left top. Center shifts it left by half the width and
            // Right by the whole width. Bottom raises it by one row height so the anchor is the
            // header's bottom, and Middle raises it by half a row. With width 40, row height 8,
            // Right and Bottom, the offset is (-40, 8).
            var returnValue = new PdfPoint(0, 0);
            switch (horizontalAlignment)
            {
                case FluentPDF.Enum.HorizontalAlignment.Center:
                    returnValue.Add(-ComboBoxWidth / 2, 0);
                    break;
                case FluentPDF.Enum.HorizontalAlignment.Right:
                    returnValue.Add(-ComboBoxWidth, 0);
                    break;
                case FluentPDF.Enum.HorizontalAlignment.Left:
                    break;
                default:
                    // Any other enum value throws.
                    throw new ArgumentOutOfRangeException();
            }

            switch (verticalAlignment)
            {
                case FluentPDF.Enum.VerticalAlignment.Bottom:
                    returnValue.Add(0, GetDropDownBuilder().Height);
                    break;
                case FluentPDF.Enum.VerticalAlignment.Middle:
                    returnValue.Add(0, GetDropDownBuilder().Height / 2);
                    break;
                case FluentPDF.Enum.VerticalAlignment.Top:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return returnValue;
        }

        private void CreateOpenLayer()
        {
            // The layer starts hidden in both the layer list and the view; option actions switch
            // it off again when an entry is picked.
            PdfBuilder.ContinueCanvas().Layer.Name(dropDownCreator.OpenLayerName)
                .HideInLayers().HideInView().Build();
        }
    }

}
