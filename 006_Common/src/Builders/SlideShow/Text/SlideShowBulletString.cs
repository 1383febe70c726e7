/*
 * Holds a bullet text item with its own style and a fresh Guid per instance; the builder's Create
 * returns the stored instance as is, so repeated calls give the same object.
 */
using Common.Builders.SlideShow.Interfaces;
using System;
using System.Collections.Generic;

namespace Common.Builders.SlideShow.Text
{
    public class SlideShowBulletString : ISlideShowItem
    {
        public Guid Guid { get; set; } = Guid.NewGuid();
        public List<string> Bullets { get; set; }
        public string Text { get; set; }

        public TextStyle TextStyleObject { get; set; } = new TextStyle();
    }

    public class SlideShowBulletStringBuilder<T> : ISlideShowItemBuilder
    {
        internal SlideShowBulletString SlideShowBulletString;
        public ISlideShowItem Create()
        {
            return SlideShowBulletString;
        }
    }
}
