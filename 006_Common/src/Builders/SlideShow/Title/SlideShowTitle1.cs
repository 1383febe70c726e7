/*
 * A level-one title item, a slide string with no extra members; its builder's Create returns the
 * stored title unchanged.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.Builders.SlideShow.Text;

namespace Common.Builders.SlideShow.Title
{
    public class SlideShowTitle1 : SlideShowString
    {
    }

    public class SlideShowTitle1Builder<T> : ISlideShowItemBuilder
    {
        internal SlideShowTitle1 SlideShowTitle1;
        public ISlideShowItem Create()
        {
            return SlideShowTitle1;
        }
    }
}
