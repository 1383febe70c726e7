/*
 * Declares a fluent chain for saving a bitmap. SetImage returns a format chooser, each format
 * method returns a path builder, and the path builder ends in the caller's TBuilder, so image,
 * format and path must come in that order.
 */
using Common.Interfaces.Document;

namespace Common.Builders.Image;

public interface IImageFormat<out TBuilder>
{
    IPathBuilder<TBuilder> Bmp();
    IPathBuilder<TBuilder> Emf();
    IPathBuilder<TBuilder> Exif();
    IPathBuilder<TBuilder> Gif();
    IPathBuilder<TBuilder> Icon();
    IPathBuilder<TBuilder> Jpeg();
    IPathBuilder<TBuilder> MemoryBmp();
    IPathBuilder<TBuilder> Png();
    IPathBuilder<TBuilder> Tiff();
    IPathBuilder<TBuilder> Wmf();
}

public interface ISetImage<out TBuilder>
{
    TBuilder SetImage(System.Drawing.Bitmap image);
}

/// <summary>
/// The whole save chain in one type: image, then format, then path.
/// </summary>
public interface IImageBuilder<TBuilder> : ISetImage<IImageFormat<TBuilder>>, IImageFormat<TBuilder>, IPathBuilder<TBuilder>
{
}
