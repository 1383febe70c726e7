/*
 * Pairs a cache key with its loaded iText Image as one entry of the Images cache; IsEqual compares
 * keys with ordinal, case-sensitive string equality.
 */
using iText.Kernel.Pdf;
using iText.Layout.Element;
using Image = iText.Layout.Element.Image;

namespace FluentPDF.Images
{
    internal sealed class ImageStoredXObject
    {
        private readonly string path;
        private readonly Image image;

        internal ImageStoredXObject(string path, Image image)
        {
            this.path = path;
            this.image = image;
        }
        internal bool IsEqual(string inputPath)
        {
            return inputPath == path;
        }

        internal Image GetImage()
        {
            return image;
        }
    }
}
