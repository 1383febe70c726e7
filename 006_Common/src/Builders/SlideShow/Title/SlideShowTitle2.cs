/*
 * A level-two title item, a slide string with no extra members; its builder's Create returns the
 * stored title unchanged.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.Builders.SlideShow.Text;

namespace Common.Builders.SlideShow.Title
{
    public class SlideShowTitle2 : SlideShowString
    {
    }

    public class SlideShowTitle2Builder<T> : ISlideShowItemBuilder
    {
        internal SlideShowTitle2 SlideShowTitle2;
        public ISlideShowItem Create()
        {
            return SlideShowTitle2;
        }
    }
}
