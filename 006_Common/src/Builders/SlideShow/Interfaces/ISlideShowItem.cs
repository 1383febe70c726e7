namespace Common.Builders.SlideShow.Interfaces;

/// <summary>
/// One item of a slide (title, text, bullet, image, formula) as the slide show and the PDF read it.
/// </summary>
public interface ISlideShowItem
{
}
