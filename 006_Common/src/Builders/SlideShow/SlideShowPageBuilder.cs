/*
 * Builds one slide by collecting item builders in order and then adding them, as a single list, to
 * the parent slide-show builder. Image, text and LaTeX function items get their own builder, which
 * holds this page so it can hand control back when finished. Titles and bullets are filled in at
 * once with fixed styles, and the page itself is returned. Nothing reaches the slide show until
 * Build runs.
 */
using Common.Builders.SlideShow.Image;
using Common.Builders.SlideShow.Interfaces;
using Common.Builders.SlideShow.LatexFunction;
using Common.Builders.SlideShow.Text;
using Common.Builders.SlideShow.Title;
using Common.Builders.Size;
using Common.Interfaces.Document;
using Common.InversionOfControl.FluentAPI;
using System.Collections.Generic;
using Common.Builders.Common;

namespace Common.Builders.SlideShow
{
    public class SlideShowPageBuilder<T> : ISlideShowPageBuilder<T>
    {
        private readonly ISlideShowBuilder<T> slideShowBuilder;

        /// <summary>
        /// Item builders for this slide in the order they were added; Build passes this very list
        /// to the parent, not a copy, so items added afterwards still appear in that slide.
        /// </summary>
        private readonly List<ISlideShowItemBuilder> temporaryItemsList = new List<ISlideShowItemBuilder>();

        public SlideShowPageBuilder(ISlideShowBuilder<T> slideShowBuilder)
        {
            this.slideShowBuilder = slideShowBuilder;
        }


        /// <summary>
        /// The image builder is recorded before it is configured, so its position in the slide is
        /// fixed now even though size and path are set later through the returned chain.
        /// </summary>
        public ISizeBuilder<IPathBuilder<IBuilder<ISlideShowPageBuilder<T>>>> AddImage()
        {
            var imageBuilder = new SlideShowImageBuilder<T>(this);
            temporaryItemsList.Add(imageBuilder);
            return imageBuilder;
        }

        public ISlideShowStringBuilder<ISlideShowPageBuilder<T>> AddText()
        {
            var slideShowStringBuilder = new SlideShowStringBuilder<T>(this);
            temporaryItemsList.Add(slideShowStringBuilder);
            return slideShowStringBuilder;
        }

        /// <summary>
        /// Shortcut for AddText followed by Append; AddText has already recorded the text builder.
        /// </summary>
        public ISlideShowStringBuilder<ISlideShowPageBuilder<T>> AddText(string text)
        {
            return AddText().Append(text);
        }

        public ISlideShowLatexFunctionBuilder<ISlideShowPageBuilder<T>> AddLatexFunction()
        {
            var slideShowLatexFunctionBuilder = new SlideShowLatexFunctionBuilder<T>(this);
            temporaryItemsList.Add(slideShowLatexFunctionBuilder);
            return slideShowLatexFunctionBuilder;
        }

        /// <summary>
        /// Titles use fixed styles: level 1 is 36, level 2 is 28 and level 3 is 20, all bold, not
        /// italic, not underlined and in the "Default" colour, which SetStyleToPdf skips.
        /// </summary>
        public ISlideShowPageBuilder<T> AddTitle1(string title)
        {
            var slideShowTitle = new SlideShowTitle1Builder<T>
            {
                SlideShowTitle1 = new SlideShowTitle1
                {
                    Text = title,
                    TextStyleObject = new TextStyle
                    {
                        Size = 36,
                        IsItalic = false,
                        IsBold = true,
                        Color = "Default",
                        IsUnderline = false
                    }
                }
            };
            temporaryItemsList.Add(slideShowTitle);
            return this;
        }

        public ISlideShowPageBuilder<T> AddTitle2(string title)
        {
            var slideShowTitle = new SlideShowTitle2Builder<T>
            {
                SlideShowTitle2 = new SlideShowTitle2
                {
                    Text = title,
                    TextStyleObject = new TextStyle
                    {
                        Size = 28,
                        IsItalic = false,
                        IsBold = true,
                        Color = "Default",
                        IsUnderline = false
                    }
                }
            };
            temporaryItemsList.Add(slideShowTitle);
            return this;
        }

        public ISlideShowPageBuilder<T> AddTitle3(string title)
        {
            var slideShowTitle = new SlideShowTitle3Builder<T>
            {
                SlideShowTitle3 = new SlideShowTitle3
                {
                    Text = title,
                    TextStyleObject = new TextStyle
                    {
                        Size = 20,
                        IsItalic = false,
                        IsBold = true,
                        Color = "Default",
                        IsUnderline = false
                    }
                }
            };
            temporaryItemsList.Add(slideShowTitle);
            return this;
        }

        /// <summary>
        /// Bullets set only the size, 14, so the other style values keep the TextStyle defaults:
        /// "Default" colour and no bold, italic or underline.
        /// </summary>
        public ISlideShowPageBuilder<T> AddBullet(string text)
        {
            var slideShowBulletString = new SlideShowBulletStringBuilder<T>
            {
                SlideShowBulletString = new SlideShowBulletString
                {
                    Text = text,
                    TextStyleObject = new TextStyle
                    {
                        Size = 14,
                    }
                }
            };
            temporaryItemsList.Add(slideShowBulletString);
            return this;
        }

        /// <summary>
        /// Adds the collected list as one slide and returns the parent; calling Build twice adds
        /// the same list twice, giving two slides that share their items.
        /// </summary>
        public ISlideShowBuilder<T> Build()
        {
            slideShowBuilder.Slides.Add(temporaryItemsList);
            return slideShowBuilder;
        }
    }
}
