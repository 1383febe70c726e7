/*
 * Fluent bitmap saver. ImageBuilder.SaveImage starts a chain whose return types lead through
 * SetImage, then one format method, then SetPath, which writes the file. Every format except Icon
 * is written with Bitmap.Save. Icon instead gets a one-image ICO stream built by hand, with the
 * bitmap stored as PNG, which is loaded as an Icon and saved.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Common.Interfaces.Document;

namespace Common.Builders.Image
{
    public class ImageBuilder
    {
        public static ISetImage<IImageFormat<bool>> SaveImage()
        {
            return new SaveImage();
        }
    }

    internal sealed class SaveImage : IImageBuilder<bool>
    {
        /// <summary>
        /// Filled by SetImage and by a format method; SetPath reads both, so both steps must run
        /// before it.
        /// </summary>
        private System.Drawing.Bitmap image;
        private System.Drawing.Imaging.ImageFormat imageFormat;

        public IImageFormat<bool> SetImage(System.Drawing.Bitmap setImage)
        {
            image = setImage;
            return this;
        }

        public IPathBuilder<bool> Bmp()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
            return this;
        }

        public IPathBuilder<bool> Emf()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Emf;
            return this;
        }

        public IPathBuilder<bool> Exif()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Exif;
            return this;
        }

        public IPathBuilder<bool> Gif()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Gif;
            return this;
        }

        public IPathBuilder<bool> Icon()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Icon;
            return this;
        }

        public IPathBuilder<bool> Jpeg()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            return this;
        }

        public IPathBuilder<bool> MemoryBmp()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.MemoryBmp;
            return this;
        }

        public IPathBuilder<bool> Png()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Png;
            return this;
        }

        public IPathBuilder<bool> Tiff()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Tiff;
            return this;
        }

        public IPathBuilder<bool> Wmf()
        {
            imageFormat = System.Drawing.Imaging.ImageFormat.Wmf;
            return this;
        }

        public bool SetPath(string path)
        {
            // Both branches open the path with FileMode.Create, which creates the file or
            // overwrites an existing one, and both return true once the save finishes.
            if (Equals(imageFormat, ImageFormat.Icon))
            {
                System.Drawing.Icon singleIcon = IconFromImage(image);

                using (FileStream fileStream = new FileStream(path, FileMode.Create))
                {
                    singleIcon.Save(fileStream);
                }

                return true;
            }
            else
            {
                using (FileStream fileStream = new FileStream(path, FileMode.Create))
                {
                    image.Save(fileStream, imageFormat);
                }

                return true;
            }
        }

        private static System.Drawing.Icon IconFromImage(System.Drawing.Image img)
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            // Header
            bw.Write((short)0);
            // ICO header: after the zero reserved word, type 1 marks an icon and the next 1 is the
            // image count.
            bw.Write((short)1);
            bw.Write((short)1);
            // Image directory
            var w = img.Width;
            // Width and height in the directory entry are single bytes, so sizes of 256 or more
            // are written as 0, which the ICO format reads as 256.
            if (w >= 256) w = 0;
            bw.Write((byte)w);
            var h = img.Height;
            if (h >= 256) h = 0;
            bw.Write((byte)h);
            bw.Write((byte)0);
            bw.Write((byte)0);
            bw.Write((short)0);
            bw.Write((short)0);
            // Image data
            var sizeHere = ms.Position;
            bw.Write(0);
            // The image data starts right after this 4-byte offset field: 6 header bytes plus 16
            // directory bytes give 22.
            var imageOffsetHere = ms.Position + 4;
            bw.Write((int)imageOffsetHere);
            img.Save(ms, ImageFormat.Png);
            // Fill in dynamic values
            var imageSize = (int)(ms.Position - imageOffsetHere);
            ms.Seek(sizeHere, SeekOrigin.Begin);
            bw.Write(imageSize);
            ms.Seek(0, SeekOrigin.Begin);
            // And load it
            return new System.Drawing.Icon(ms);
        }
    }
}
