using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Reference;
using System.IO;
using System.Linq;

namespace FluentPDF.Images
{
    /// <summary>
    /// Combines path, stream and canvas reading with size, margin, padding and alignment, and
    /// builds to a BlockElementAction.
    /// </summary>
    public interface IImageBuilder : IImageReader, IFilePath<IImageBuilder>,  
        IFluentInterface, IActionBuilder<IImageBuilder> , IReferenceThisObject<IImageBuilder>, 
        IHeightBuilder<IImageBuilder>, IWidthBuilder<IImageBuilder>, IMargin<IImageBuilder>, 
        IPadding<IImageBuilder>, IBuilder<BlockElementAction>, IHorizontalAlignmentBuilder<IImageBuilder>, IAddHere
    {
        IImageBuilder Rotate(double rotation);
    }

    public interface IImageReader : IFilePath<IImageBuilder>, IFluentInterface
    {
        /// <summary>
        /// Read image from stream. Ensure that stream should be disposed after this method is called. Therefor read store image from memory
        /// stream first in a basic array memory and not directly from a memory stream.
        /// </summary>
        IImageBuilder ReadStream(Stream stream, ImageType imageType, string nameReference);

        /// <summary>
        /// Reads from a canvas by name only; no image type is given, unlike ReadStream.
        /// </summary>
        IImageBuilder ReadCanvas(string nameReference);
    }
}
