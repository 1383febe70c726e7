/*
 * A plain text slide item holding its text, a style that starts with TextStyle's defaults, and a
 * Guid per instance.
 */
using Common.Builders.SlideShow.Interfaces;
using System;

namespace Common.Builders.SlideShow.Text
{
    public class SlideShowString : ISlideShowItem
    {
        public Guid Guid { get; set; } = Guid.NewGuid();

        public string Text { get; set; }

        public TextStyle TextStyleObject { get; set; } = new TextStyle();
    }
}
