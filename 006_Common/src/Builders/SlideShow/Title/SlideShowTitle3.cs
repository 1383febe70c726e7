/*
 * A level-three title item, a slide string with no extra members; its builder's Create returns the
 * stored title unchanged.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.Builders.SlideShow.Text;

namespace Common.Builders.SlideShow.Title
{
    public class SlideShowTitle3 : SlideShowString
    {
    }
    public class SlideShowTitle3Builder<T> : ISlideShowItemBuilder
    {
        internal SlideShowTitle3 SlideShowTitle3;
        public ISlideShowItem Create()
        {
            return SlideShowTitle3;
        }
    }
}
